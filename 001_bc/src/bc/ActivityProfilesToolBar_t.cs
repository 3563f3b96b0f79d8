/*
 * Tool strips that list activity profiles in a drop-down and keep one working profile id in step
 * with it. The abstract base holds the id and raises a cancellable before-change event only for
 * user picks, plus a changed event for any change. After every attempt it re-selects the matching
 * drop-down item. Subclasses refill the drop-down through Module1 and react to profile added,
 * removed and updated notices. The options strip also enables its edit and remove buttons from the
 * id, while the selection strip writes user picks back as the application's current profile and
 * follows changes to that profile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using NativeInterop;
using win;

namespace bc
{
    internal abstract partial class ActivityProfilesToolBar_t :
        ClickThroughToolStrip_t
    {
        #region "Events"

        public event ActivityProfileBeforeChangeHandler_t BeforeSelectedProfileChanged;
        public event ActivityProfileChangedHandler_t SelectedProfileChanged;

        /// <summary>
        /// Copying the delegate to a local first means an unsubscribe between the null check and
        /// the call cannot leave a null to invoke.
        /// </summary>
        protected void raise_BeforeSelectedProfileChanged( int aProfileId, CancelEventArgs aArgs )
        {
            var handler = BeforeSelectedProfileChanged;

            if( handler != null )
            {
                handler( aProfileId, aArgs );
            }
        }

        protected void raise_SelectedProfileChanged( int aProfileId )
        {
            var handler = SelectedProfileChanged;

            if( handler != null )
            {
                handler( aProfileId );
            }
        }

        #endregion

        #region "Constructor & Destructor"

        /// <summary>
        /// Disposes components, then the tool strip itself, and the profile listener last; the
        /// nested finally blocks make each later step run even when an earlier one throws. On the
        /// finalizer path only the base is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    if( components != null )
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    try
                    {
                        base.Dispose( disposing );
                    }
                    finally
                    {
                        mActivityProfileListener.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose( disposing );
            }
        }

        #endregion

        #region "Properties"

        public int SelectedActivityProfileId
        {
            get
            {
                return mWorkingProfileId;
            }
        }

        #endregion

        #region "Event Handling Methods"

        protected abstract void HandleActivityClicked( object sender, EventArgs e );
        protected abstract void HandleActivityProfileAdded( int aProfileId );
        protected abstract void HandleActivityProfileRemoved( int aProfileId );
        protected abstract void HandleActivityProfileUpdated( int aProfileId );

        #endregion

        #region "Helper Methods"

        /// <summary>
        /// The drop-down's items carry their profile id in Tag.
        /// </summary>
        protected static int ClickedProfileId( object aSender )
        {
            // A sender that is not a ToolStripItem, or whose Tag is not a boxed int, makes this
            // cast throw.
            return (int) ((ToolStripItem) aSender).Tag;
        }

        protected abstract void FillProfileDropDown();

        /// <summary>
        /// A user pick. Handlers of BeforeSelectedProfileChanged receive the id being left, not the
        /// one picked, and can set Cancel to keep it. Either way the drop-down is re-selected from
        /// the working id, so after a veto it shows the old profile again. Example: working id 2,
        /// pick 5, vetoed: the id stays 2 and item 2 is shown.
        /// </summary>
        protected void SetUserActivityProfileSelection( int aProfileId )
        {
            var prevId = mWorkingProfileId;

            if( prevId != aProfileId )
            {
                var args = new CancelEventArgs( false );

                raise_BeforeSelectedProfileChanged( prevId, args );
                if( !args.Cancel )
                {
                    mWorkingProfileId = aProfileId;
                    raise_SelectedProfileChanged( aProfileId );
                }
            }

            SelectWorkingInDropDown();
        }

        /// <summary>
        /// A change made by the program: there is no before-change event and no veto, and the
        /// changed event fires only when the id differs.
        /// </summary>
        protected void SetSystemActivityProfileSelection( int aProfileId )
        {
            if( mWorkingProfileId != aProfileId )
            {
                mWorkingProfileId = aProfileId;

                raise_SelectedProfileChanged( aProfileId );
            }

            SelectWorkingInDropDown();
        }

        /// <summary>
        /// A refill can change the items, so the working one is looked up again afterwards.
        /// </summary>
        protected void UpdateProfileDropDown()
        {
            FillProfileDropDown();
            SelectWorkingInDropDown();
        }

        /// <summary>
        /// ShowImageOnly and ShowImageAndName set the item width (40 against 150) and whether the
        /// name is shown. They then re-select so the button's text follows the new setting at once.
        /// </summary>
        protected void ShowImageOnly()
        {
            mToolStripDropDown.ItemWidth = 40;
            mShowActivityText = false;
            SelectWorkingInDropDown();
        }

        protected void ShowImageAndName()
        {
            mToolStripDropDown.ItemWidth = 150;
            mShowActivityText = true;
            SelectWorkingInDropDown();
        }

        /// <summary>
        /// Shows the working profile's item on the drop-down button (its name only when names are
        /// shown); with no item for it, the undefined item stands in when there is one, else the
        /// button shows none.
        /// </summary>
        protected void SelectWorkingInDropDown()
        {
            // The search falls back to mUndefinedItem. With working id 7 and items tagged 1 and 2,
            // no Tag matches and the undefined item is selected; if that field is null too, the
            // text and image are cleared. Items whose Tag is not an int are skipped.
            ToolStripItem vItem = mUndefinedItem;
            foreach( ToolStripItem vCandidate in mToolStripDropDown.DropDownItems )
            {
                if( vCandidate.Tag is int && (int) vCandidate.Tag == mWorkingProfileId )
                {
                    vItem = vCandidate;
                    break;
                }
            }

            if( vItem != null )
            {
                mToolStripDropDown.SelectItem( vItem );
                if( !mShowActivityText )
                {
                    mToolStripDropDown.Text = string.Empty;
                }
            }
            else
            {
                mToolStripDropDown.Text = string.Empty;
                mToolStripDropDown.Image = null;
            }
        }

        /// <summary>
        /// Builds the single drop-down button. Its ImageScaleWidth copies the 19-pixel width of the
        /// strip's ImageScalingSize, which is why that size is set first.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager( typeof( ActivityProfilesToolBar_t ) );
            this.ImageScalingSize = new System.Drawing.Size( 19, 19 );
            this.mToolStripDropDown = new ToolStripDropDownButton_t();
            this.mToolStripDropDown.ShowBorder( true );
            this.mToolStripDropDown.ImageScaleWidth = this.ImageScalingSize.Width;
            this.SuspendLayout();
            resources.ApplyResources( this.mToolStripDropDown, "mToolStripDropDown" );
            this.mToolStripDropDown.Name = "mToolStripDropDown";
            this.Items.AddRange( new ToolStripItem[] { this.mToolStripDropDown } );
            this.ResumeLayout( false );
        }

        #endregion

        #region "Member Variables"

        /// <summary>
        /// The working profile id. The two Set...Selection methods change it, and the drop-down is
        /// then made to match it.
        /// </summary>
        protected int mWorkingProfileId;
        protected System.ComponentModel.Container components;
        protected ToolStripDropDownButton_t mToolStripDropDown;
        /// <summary>
        /// The item shown when no item carries the working id. It may be null, in which case the
        /// button shows nothing.
        /// </summary>
        protected ToolStripMenuItem mUndefinedItem;
        protected bool mShowActivityText;
        protected readonly ActivityProfileListener mActivityProfileListener;

        #endregion
    }

    internal partial class ActivityProfilesOptionsToolBar_t :
        ActivityProfilesToolBar_t
    {
        #region "Constructor & Destructor"

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        #endregion

        #region "Event Handling Methods"

        /// <summary>
        /// The drop-down is refilled and the added profile becomes the working one without a veto;
        /// the buttons then follow the new id.
        /// </summary>
        protected override void HandleActivityProfileAdded( int aProfileId )
        {
            FillProfileDropDown();
            SetSystemActivityProfileSelection( aProfileId );
            UpdateManagementButtons();
        }

        /// <summary>
        /// After a removal, the selection moves to the id read through Module1.GetCurrentActivityProfileId, not the removed
        /// one.
        /// </summary>
        protected override unsafe void HandleActivityProfileRemoved( int aProfileId )
        {
            // Refilling first lets SelectWorkingInDropDown find the new id's item among the
            // remaining ones.
            FillProfileDropDown();
            var newProfileId = *Module1.GetCurrentActivityProfileId( (ProfileStatus*) Module1.GetActivityProfileStatus() );
            SetSystemActivityProfileSelection( newProfileId );
            UpdateManagementButtons();
        }

        protected override void HandleActivityProfileUpdated( int aProfileId )
        {
            FillProfileDropDown();
            SetSystemActivityProfileSelection( aProfileId );
            UpdateManagementButtons();
        }

        /// <summary>
        /// The buttons are set from the working id, which after a veto is still the old profile.
        /// </summary>
        protected override void HandleActivityClicked( object sender, EventArgs e )
        {
            SetUserActivityProfileSelection( ClickedProfileId( sender ) );
            UpdateManagementButtons();
        }

        /// <summary>
        /// Both dialogs get Form.ActiveForm as owner. Add passes no profile id, Edit passes the
        /// selected one, and using disposes each dialog once ShowDialog returns.
        /// </summary>
        private void HandleActivityAddClicked( object sender, EventArgs e )
        {
            using( var dialog = new ActivityProfilesEditDialog_t( Form.ActiveForm ) )
            {
                dialog.ShowDialog();
            }
        }

        private void HandleActivityEditClicked( object sender, EventArgs e )
        {
            using( var dialog = new ActivityProfilesEditDialog_t( Form.ActiveForm, SelectedActivityProfileId ) )
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The picked profile leaves the store, whose notice refills the drop-down on the profile
        /// now current.
        /// </summary>
        private void HandleActivityRemoveClicked( object sender, EventArgs e )
        {
            Module1.DeleteActivityProfile( SelectedActivityProfileId );
        }

        #endregion

        #region "Helper Methods"

        /// <summary>
        /// Edit is allowed for ids of 1 and up, remove only for 1 through 14. With id 0 both
        /// buttons are disabled; with 15 only edit is enabled.
        /// </summary>
        private void UpdateManagementButtons()
        {
            mRemoveButton.Enabled = CanDeleteSelectedProfile();
            mEditButton.Enabled = CanModifySelectedProfile();
        }

        protected override void FillProfileDropDown()
        {
            Module1.PopulateActivityProfileDropDown( mToolStripDropDown, new EventHandler( HandleActivityClicked ) );
        }

        private bool CanModifySelectedProfile()
        {
            return (SelectedActivityProfileId >= 1);
        }

        private bool CanDeleteSelectedProfile()
        {
            return (SelectedActivityProfileId >= 1 &&
                    SelectedActivityProfileId < 15);
        }

        #endregion

        #region "Member Variables"

        private ToolStripButton mAddButton;
        private ToolStripButton mRemoveButton;
        private ToolStripButton mEditButton;

        #endregion
    }

    internal partial class ActivityProfilesSelectionToolBar_t :
        ActivityProfilesToolBar_t
    {
        #region "Constructor & Destructor"

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    DestroyComponents();
                }
                finally
                {
                    base.Dispose( disposing );
                }
            }
            else
            {
                base.Dispose( disposing );
            }
        }

        #endregion

        /// <summary>
        /// Nulling the field after disposing it means the base Dispose, which runs next, finds it
        /// null and does not dispose it a second time.
        /// </summary>
        private void DestroyComponents()
        {
            if( components != null )
            {
                components.Dispose();
                components = null;
            }
        }

        #region "Operations"

        /// <summary>
        /// true shows image and name at the wider item width; false shows the image alone.
        /// </summary>
        public void NameVisibility( bool aValue )
        {
            if( aValue )
            {
                ShowImageAndName();
            }
            else
            {
                ShowImageOnly();
            }
        }

        #endregion

        #region "Event Handling Methods"

        protected override void HandleActivityProfileAdded( int aProfileId )
        {
            UpdateProfileDropDown();
        }

        /// <summary>
        /// Only a removal of the working profile moves the selection, and it moves to the
        /// application's current id. Any other removal just refreshes the list around the unchanged
        /// id.
        /// </summary>
        protected override unsafe void HandleActivityProfileRemoved( int aProfileId )
        {
            if( aProfileId == mWorkingProfileId )
            {
                FillProfileDropDown();
                var newProfileId = *Module1.GetCurrentActivityProfileId( (ProfileStatus*) Module1.GetActivityProfileStatus() );
                SetSystemActivityProfileSelection( newProfileId );
            }
            else
            {
                UpdateProfileDropDown();
            }
        }

        protected override void HandleActivityProfileUpdated( int aProfileId )
        {
            UpdateProfileDropDown();
        }

        /// <summary>
        /// Follows a change of the application's current profile without a veto, then passes the
        /// map display settings to Module1.xkb.
        /// </summary>
        private unsafe void HandleCurrentActivityProfileChanged()
        {
            var profileId = *Module1.GetCurrentActivityProfileId( (ProfileStatus*) Module1.GetActivityProfileStatus() );
            SetSystemActivityProfileSelection( profileId );
            Module1.xkb( Module1.GetMapDisplaySettings() );
        }

        /// <summary>
        /// A pick here changes the application's current profile, unless a handler vetoes it.
        /// </summary>
        protected override unsafe void HandleActivityClicked( object sender, EventArgs e )
        {
            SetUserActivityProfileSelection( ClickedProfileId( sender ) );
            // mWorkingProfileId is passed rather than the clicked id, so after a veto the
            // unchanged id is written back.
            Module1.SetCurrentActivityProfileId( (ProfileStatus*) Module1.GetActivityProfileStatus(), mWorkingProfileId );
        }

        protected override void FillProfileDropDown()
        {
            Module1.PopulateActivityProfileDropDown( mToolStripDropDown, new EventHandler( HandleActivityClicked ) );
        }

        private void HandleEditActivityProfilesClicked( object sender, EventArgs e )
        {
            Module1.GetUserSettings().ShowActivityProfilesPanel();
        }

        #endregion
    }
}
