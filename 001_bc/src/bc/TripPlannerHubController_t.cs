/*
 * Presents one hub of a trip plan: a list folder shown as a header row with a child day controller
 * for each list inside the folder. The folder id is the only link to the data, so name, selection
 * and children are looked up through Module1 by that id each time they are needed. View events
 * flow in through the handlers. Delete and add-day requests go up to the planner with a copy of
 * the id, and selection is kept in step both ways with the planner's selected display group.
 * Refresh rebuilds the day children and recounts NumDays.
 */
using System;

using gdb;
using Cli;
using TaskUI;
using System.Runtime.InteropServices;

namespace bc
{
    partial class TripPlannerHubController_t : TripPlannerItineraryItemControllerBase_t
    {
        /// <summary>
        /// Copies the folder id out of the caller's pointer, so the caller's storage is not needed
        /// after construction. If building the view or wiring its events throws, the base object is
        /// disposed before the exception is rethrown.
        /// </summary>
        public unsafe
        TripPlannerHubController_t ( Int32 * aHubFolderId )
        {
            mHubFolderId = *aHubFolderId;
            mName = String.Empty;
            mNumDays = 0;
            try
            {
                mView = new TripPlannerHubContainer_t ( true, this );
                mView.DeleteMenuItem.Click += HandleDeleteClicked;
                mView.AddDayButton.Click += HandleAddDayClicked;
                mView.SelectionChanged += HandleSelectionChanged;
            }
            catch
            {
                base.Dispose ( true );
                throw;
            }
        }

        public
        String
        Name
        {
            get
            {
                return mName;
            }
            set
            {
                // The folder is looked up fresh by id on every set, so the name always comes from
                // the stored folder rather than from a cached object.
                ListFolderTag_t listFolder = Module1.GetFeatures().ListFolder ( mHubFolderId );

                // A rename is requested only when the new value differs from the folder's current
                // name, so setting the same name does nothing.
                if ( value != listFolder.Name )
                {
                    Module1.GetDisplayGroupManager().RenameDisplayGroup ( listFolder, value );
                }

                // mName is then resynced from the folder, not from value, so it reflects whatever
                // name the folder actually holds after the rename request. Listeners are notified
                // only if that name changed.
                if ( mName != listFolder.Name )
                {
                    mName = listFolder.Name;
                    NotifyPropertyChanged ( "Name" );
                }
            }
        }

        public
        Int32
        NumDays
        {
            get
            {
                return mNumDays;
            }
            set
            {
                if ( value != mNumDays )
                {
                    mNumDays = value;
                    NotifyPropertyChanged ( "NumDays" );
                }
            }
        }

        public
        Int32
        FolderId
        {
            get
            {
                return mHubFolderId;
            }
            // Stores the id without notifying or refreshing; the new folder is picked up on the
            // next Refresh or lookup.
            set
            {
                mHubFolderId = value;
            }
        }

        public override
        bool
        IsSelected
        {
            get
            {
                return mView.IsSelected;
            }

            set
            {
                mView.IsSelected = value;
            }
        }

        public override
        bool
        IsSelectable
        {
            get
            {
                return mView.IsSelectable;
            }
        }

        public override
        bool
        IsCut
        {
            get
            {
                return mView.IsCut;
            }
            set
            {
                mView.IsCut = value;
            }
        }

        protected override
        void
        HandleSelectedDisplayGroupChanged ( DisplayGroup_t aNewSelectedGroup )
        {
            // A selected group that is not a list folder yields null here, so selecting a plain
            // list or other group leaves this hub's selection alone.
            ListFolderTag_t listFolder = aNewSelectedGroup as ListFolderTag_t;

            if ( ( listFolder != null ) &&
                ( listFolder.ListFolderId == mHubFolderId ) )
            {
                IsSelected = true;
            }
        }

        /// <summary>
        /// The hub's delete menu item and add-day button pass their command up to the parent
        /// with this hub's folder id.
        /// </summary>
        private unsafe
        void
        HandleDeleteClicked ( object aSender, EventArgs aArgs )
        {
            // The field is copied to a local because the handler takes an Int32 pointer, and the
            // address of a field of a movable object cannot be taken without pinning.
            Int32 hubFolderId = mHubFolderId;
            HandleDeleteHub ( &hubFolderId );
        }

        private unsafe
        void
        HandleAddDayClicked ( object aSender, EventArgs aArgs )
        {
            Int32 hubFolderId = mHubFolderId;
            HandleAddDayToHub ( &hubFolderId );
        }

        private
        void
        HandleSelectionChanged ( [MarshalAs ( UnmanagedType.U1 )] Boolean isSelected )
        {
            // Only a transition to selected is pushed to the planner; deselection does not clear
            // the planner's selection.
            if ( isSelected )
            {
                ListFolderTag_t listFolder = Module1.GetFeatures().ListFolder ( mHubFolderId );
                // The group is selected only when it differs from the current one, so an already
                // selected folder is not selected again.
                if ( Module1.GetSelection().SelectedDisplayGroup() != listFolder )
                {
                    Guid groupId = listFolder.Id;
                    Module1.GetSelection().SelectDisplayGroup ( groupId );
                }
            }
        }
        /// <summary>
        /// The hub shows its folder's name and a day below it for each list of its folder.
        /// </summary>
        public override
        void
        Refresh()
        {
            ListFolderTag_t listFolder = Module1.GetFeatures().ListFolder ( mHubFolderId );
            // When the folder lookup returns null, the name is left as it was and the loop below
            // runs over an empty array.
            if ( listFolder != null && mName != listFolder.Name )
            {
                mName = listFolder.Name;
                NotifyPropertyChanged ( "Name" );
            }
            // The old rows are removed from the view and the old child controllers disposed before
            // new ones are added, so rows are not duplicated across refreshes.
            mView.ClearAllChildren();
            DisposeChildren();
            foreach ( DisplayGroup_t group in listFolder != null ? listFolder.Children.ToArray() : new DisplayGroup_t[0] )
            {
                ListTag_t dayList = group as ListTag_t;
                // Only list children become days; other group kinds inside the folder are skipped.
                // For example, a folder holding three lists and one subfolder produces three day
                // rows.
                if ( dayList != null )
                {
                    AddChild ( new TripPlannerDayController_t ( dayList.ListId ), mView );
                }
            }
            // NumDays is taken from the rebuilt child collection and raises its change
            // notification only when the count differs.
            NumDays = mChildren.Count;
        }

        /// <summary>
        /// Deleting the hub asks the planner, as its delete menu item does.
        /// </summary>
        public override
        void
        Delete()
        {
            // Routes through the same handler as the menu item, so both paths send the same folder
            // id to the planner.
            HandleDeleteClicked ( this, EventArgs.Empty );
        }

        public override
        void
        AddViewToControlList ( ControlListIntf aControlList )
        {
            aControlList.AddListItem ( mView );
        }

        public override
        void
        RemoveViewFromControlList ( ControlListIntf aControlList )
        {
            aControlList.RemoveListItem ( mView );
        }

        public
        void
        StartRename()
        {
            mView.StartRename();
        }

        private
        TripPlannerHubContainer_t mView;
        private
        String mName;
        private
        Int32 mNumDays;
        private
        Int32 mHubFolderId;
    }
}
