/*
 * Drives one waypoint row of a trip itinerary: it holds native handles to the waypoint and its
 * route, the row's timing values, and flags mirrored onto a UserListWaypointItem_t view. Most
 * setters compare against the stored field and touch the view only on a real change. Selection and
 * expand events from the view decide which labels and edit controls are visible, based on the
 * via's position in its route and whether it is an adventure point. Context menu entries are
 * rebuilt on every open from the current selection and clipboard state. Copy, cut, properties and
 * delete act on the planner through Module1, and Dispose releases the native handles in a fixed
 * chain that keeps going past a failed step.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TaskUI;
using Cli;
using gdb;
using NativeInterop;
using App.Core;
using Standard;

namespace bc
{
    unsafe partial class TripPlannerWaypointItemController_t : TripPlannerItineraryItemControllerBase_t
    {
        /// <summary>
        /// Where this via sits in its route. HandleExpandedStateChanged uses it to choose among the
        /// arrival, layover and departure labels.
        /// </summary>
        public
        enum
        ViaPointPositionInRoute
        {
            eFront,
            eMiddle,
            eBack,
            eOnly
        }

        public
        ViaPointPositionInRoute
        RoutePosition
        {
            get
            {
                return mPos;
            }
            // Only the field changes; the labels follow the new position the next time the
            // expanded state changes.
            set
            {
                if ( value != mPos )
                {
                    mPos = value;
                }
            }
        }

        public
        RouteId_t *
        RouteId
        {
            get
            {
                // The raw pointer is obtained from the handle on each call. The handle is released
                // in Dispose.
                return NativeRouteIdHandle.op_PointerDereference ( mRouteId );
            }
        }

        public
        int
        ListId
        {
            get
            {
                return mListId;
            }
            // HandleSelectionStateChanged uses this id to find the list whose display group is
            // selected in the planner.
            set
            {
                if ( value != mListId )
                {
                    mListId = value;
                }
            }
        }

        public
        int
        ItineraryIndex
        {
            get
            {
                return mItineraryIndex;
            }
            set
            {
                if ( value != mItineraryIndex )
                {
                    mItineraryIndex = value;
                }
            }
        }

        public
        WaypointId_t *
        WaypointId
        {
            get
            {
                return WaypointIdHandle.op_PointerDereference ( mWaypointId );
            }
        }

        public
        int
        RouteViaIndex
        {
            get
            {
                return mRouteViaIndex;
            }
            // Copy passes this value as the single via index to copy from the route.
            set
            {
                if ( value != mRouteViaIndex )
                {
                    mRouteViaIndex = value;
                }
            }
        }

        /// <summary>
        /// Writes the stored travel time, as total seconds in a double, into the caller's buffer
        /// and returns that same buffer pointer.
        /// </summary>
        public
        TimeSpan_t *
        get_TravelTimeToNextWaypoint ( TimeSpan_t * aValue )
        {
            *( double * ) aValue = mTravelTimeToNextWaypoint.TotalSeconds;
            return aValue;
        }

        public
        bool
        IsAdventure
        {
            get
            {
                return mIsAdventure;
            }
        }

        /// <summary>
        /// Follows the same pattern as the travel time getter: the offset's total seconds are
        /// written as a double into the caller's buffer, which is returned.
        /// </summary>
        public
        TimeSpan_t *
        get_TimeZoneOffset ( TimeSpan_t * aValue )
        {
            *( double * ) aValue = mTimeZoneOffset.TotalSeconds;
            return aValue;
        }

        public
        bool
        CanMoveUp
        {
            get
            {
                return mCanMoveUp;
            }
            // Keeps the toolbar button and the context menu item enabled together. Both stay in
            // the menu that HandleContextMenuOpening builds, so this flag is what disables them.
            set
            {
                if ( value != mCanMoveUp )
                {
                    mCanMoveUp = value;
                    mView.MoveUpButton.Enabled = value;
                    mView.MoveUpMenuItem.Enabled = mCanMoveUp;
                }
            }
        }

        public
        bool
        CanMoveDown
        {
            get
            {
                return mCanMoveDown;
            }
            // Mirrors CanMoveUp for the move-down button and its menu item.
            set
            {
                if ( value != mCanMoveDown )
                {
                    mCanMoveDown = value;
                    mView.MoveDownButton.Enabled = value;
                    mView.MoveDownMenuItem.Enabled = mCanMoveDown;
                }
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

        public
        string
        Name
        {
            get
            {
                return mName;
            }
        }

        public
        string
        Description
        {
            get
            {
                return mDescription;
            }
        }

        public
        string
        AdventureType
        {
            get
            {
                return mAdventureType;
            }
            set
            {
                if ( !value.Equals ( mAdventureType ) )
                {                    
                    mAdventureType = value;
                    mView.AdventureTypeLabel.Text = value;
                }
            }
        }

        public
        DateTime
        DepartureTime
        {
            get
            {
                return mDepartureTime;
            }
        }

        public
        bool
        DepartureTimeUserSet
        {
            get
            {
                return mDepartureTimeUserSet;
            }
            // An underlined label marks a time the user set. The Font(Font, FontStyle) constructor
            // replaces the whole style, so any other style flags on the label are dropped as well.
            set
            {
                if ( mDepartureTimeUserSet != value )
                {
                    mDepartureTimeUserSet = value;

                    if ( value )
                    {
                        mView.DepartureTimeLabel.Font = new Font ( mView.DepartureTimeLabel.Font,  FontStyle.Underline );
                    }
                    else
                    {
                        mView.DepartureTimeLabel.Font = new Font ( mView.DepartureTimeLabel.Font,  FontStyle.Regular );
                    }
                }
            }
        }

        public
        bool
        DepartureTimeConflicted
        {
            get
            {
                return mDepartureTimeConflicted;
            }
            // Conflicted times are drawn red; clearing the flag returns the label to the system
            // text colour.
            set
            {
                if ( mDepartureTimeConflicted != value )
                {
                    mDepartureTimeConflicted = value;

                    if ( value )
                    {
                        mView.DepartureTimeLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        mView.DepartureTimeLabel.ForeColor = SystemColors.ControlText;
                    }
                }
            }
        }

        public
        TimeSpan
        LayoverTime
        {
            get
            {
                return mLayover;
            }
            set
            {
                // The label text is produced by Module1.GetLayoverTimeString. The value is also
                // read by HandleExpandedStateChanged, where a zero layover hides the layover and
                // departure labels of a middle via.
                if ( !value.Equals ( mLayover ) )
                {
                    mLayover = value;
                    mView.LayoverTimeLabel.Text = Module1.GetLayoverTimeString ( mLayover );
                }
            }
        }

        public
        bool
        LayoverTimeUserSet
        {
            get
            {
                return mLayoverTimeUserSet;
            }
            set
            {
                if ( mLayoverTimeUserSet != value )
                {
                    mLayoverTimeUserSet = value;

                    if ( value )
                    {
                        mView.LayoverTimeLabel.Font = new Font ( mView.LayoverTimeLabel.Font,  FontStyle.Underline );
                    }
                    else
                    {
                        mView.LayoverTimeLabel.Font = new Font ( mView.LayoverTimeLabel.Font,  FontStyle.Regular );
                    }
                }
            }
        }

        public
        DateTime
        ArrivalTime
        {
            get
            {
                return mArrivalTime;
            }
        }

        public
        bool
        ArrivalTimeUserSet
        {
            get
            {
                return mArrivalTimeUserSet;
            }
            set
            {
                if ( mArrivalTimeUserSet != value )
                {
                    mArrivalTimeUserSet = value;

                    if ( value )
                    {
                        mView.ArrivalTimeLabel.Font = new Font ( mView.ArrivalTimeLabel.Font,  FontStyle.Underline );
                    }
                    else
                    {
                        mView.ArrivalTimeLabel.Font = new Font ( mView.ArrivalTimeLabel.Font,  FontStyle.Regular );
                    }
                }
            }
        }

        public
        bool
        ArrivalTimeConflicted
        {
            get
            {
                return mArrivalTimeConflicted;
            }
            set
            {
                if ( mArrivalTimeConflicted != value )
                {
                    mArrivalTimeConflicted = value;

                    if ( value )
                    {
                        mView.ArrivalTimeLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        mView.ArrivalTimeLabel.ForeColor = SystemColors.ControlText;
                    }
                }
            }
        }

        public
        int
        TimeZoneChange
        {
            get
            {
                return mTimeZoneChangeInSeconds;
            }
            // Stored in seconds. The label text comes from CreateTimezoneStringFromOffset, and
            // HandleExpandedStateChanged shows the label only when that text is non-empty.
            set
            {
                if ( value != mTimeZoneChangeInSeconds )
                {
                    mTimeZoneChangeInSeconds = value;
                    mView.TimeZoneChangeLabel.Text = CreateTimezoneStringFromOffset ( value );
                }
            }
        }

        public
        Image
        Symbol
        {
            get
            {
                return mSymbol;
            }
            // The picture box is resized to the new image, so the row adopts the image's size.
            set
            {
                if ( !value.Equals ( mSymbol ) )
                {
                    mSymbol = value;
                    mView.Symbol.Image = value;
                    mView.Symbol.Size = mSymbol.Size;
                }
            }
        }

        public
        int
        Profile
        {
            get
            {
                return mProfileId;
            }
            set
            {
                // The combo box is refilled with mProfileId as the current profile, and the
                // profile is then applied with false. This happens inside a Detach_t scope built
                // from the combo box's SelectedValueChanged event and HandleActivityTypeChanged,
                // and that scope is disposed when the block ends.
                if ( value != mProfileId )
                {
                    mProfileId = value;

                    using ( Detach_t activityTypeListener = new Detach_t ( mView.ActivityComboBox,
                                                            "SelectedValueChanged",
                                                            new EventHandler ( HandleActivityTypeChanged ) ) )
                    {
                        Module1.AppendActivityProfilesToComboBox ( mView.ActivityComboBox,
                                                            mView.ToolTip,
                                                            mProfileId );
                        SetActivityProfile ( mProfileId, false );
                    }
                }
            }
        }

        protected override
        void
        HandleWaypointUpdate ( WaypointId_t * aWaypointId,
                            Waypoint_t * aWaypoint )
        {
            // Identifies an update as this row's by comparing the native strings at the same byte
            // offset in the incoming id and in this row's id. Only a match triggers Refresh; the
            // base handler runs either way.
            WaypointId_t * currentWaypointId = WaypointIdHandle.op_PointerDereference ( mWaypointId );

            if ( Module1.AreStringsEqual ( ( NativeString * ) ( ( byte * ) aWaypointId + 28 ),
                                           ( NativeString * ) ( ( byte * ) currentWaypointId + 28 ) ) )
            {
                Refresh();
            }
            base.HandleWaypointUpdate ( aWaypointId, aWaypoint );
        }

        /// <summary>
        /// Selected with a waypoint shows the edit panel and enables the activity combo. Selected
        /// without a waypoint leaves those controls as they are. Deselected hides the panel and
        /// ends name and description editing. The adventure label's visibility is set in every
        /// case.
        /// </summary>
        private
        void
        UpdateViewForSelection()
        {
            if ( mIsSelected )
            {
                if ( mWaypointId.op_Implicit() != null )
                {
                    mView.EditButtonsPanel.Visible = true;
                    mView.ActivityComboBox.Enabled = true;
                }
            }
            else
            {
                mView.EditButtonsPanel.Visible = false;
                mView.NameLabel.Editable = false;
                mView.DescriptionLabel.Editable = false;
                mView.ActivityComboBox.Enabled = false;
            }

            mView.AdventureTypeLabel.Visible = mIsAdventure;
        }

        private
        void
        HandleSelectionStateChanged ( [MarshalAs ( UnmanagedType.U1 )] Boolean isSelected )
        {
            // mIsSelected is recorded before anything else, because HandleEditableRequested and
            // UpdateViewForSelection read it.
            mIsSelected = isSelected;

            if ( isSelected )
            {
                if ( mWaypointId.op_Implicit() != null )
                {
                    // The planner selection changes below happen between
                    // RemoveSelectionDatabaseEvents and AttachSelectionDatabaseEvents on the
                    // waypoint manager.
                    Module1.GetWaypointManager().RemoveSelectionDatabaseEvents();

                    // The list's display group is selected first, then the selection is narrowed
                    // or cleared according to the waypoint's type.
                    Guid groupId = Module1.GetFeatures().List ( mListId ).Id;
                    Module1.GetSelection().SelectDisplayGroup ( groupId );

                    // Reads an int at a fixed byte offset of the waypoint id. A nonzero value
                    // below 14 clears the selection. Zero, or 14 and above, selects this waypoint
                    // and scrolls the map to it.
                    int waypointType = *( int * ) ( ( byte * ) mWaypointId.op_MemberSelection() + 52 );

                    if ( ( waypointType != 0 ) &&
                            ( waypointType < 14 ) )
                    {
                        Module1.GetSelection().Clear();
                    }
                    else
                    {
                        Module1.GetSelection().Set ( WaypointIdHandle.op_PointerDereference ( mWaypointId ) );
                        Module1.GetUserDataEditor().EnsureSelectionVisibleOnMap();
                    }

                    Module1.GetWaypointManager().AttachSelectionDatabaseEvents();
                }

            }
            UpdateViewForSelection ();
        }

        /// <summary>
        /// Despite its name, the argument here is the expanded state of the row.
        /// </summary>
        private
        void
        HandleExpandedStateChanged ( [MarshalAs ( UnmanagedType.U1 )] Boolean isSelected )
        {
            mIsExpanded = isSelected;

            // A label is shown only when expanded and its text is non-empty. For example, an
            // expanded row with an empty time zone text keeps that label hidden.
            Boolean showTravelTime = ( !String.IsNullOrEmpty ( mView.TravelTimeLabel.Text ) &&
                                    isSelected );
            Boolean showActivity = ( !String.IsNullOrEmpty ( mView.TravelTimeLabel.Text ) &&
                                    isSelected &&
                                    !mIsAdventure );
            Boolean showTimeZoneChange = ( !String.IsNullOrEmpty ( mView.TimeZoneChangeLabel.Text ) && 
                                           isSelected );

            mView.DescriptionLabel.Visible = isSelected;
            mView.TravelTimeLabel.Visible = showTravelTime;
            mView.ActivityComboBox.Visible = showActivity;
            mView.TimeZoneChangeLabel.Visible = showTimeZoneChange;
            mView.AdventureTypeLabel.Visible = ( isSelected && mIsAdventure );

            if ( isSelected )
            {
                // The first itinerary item, when it is an adventure, hides the edit times button.
                // This branch never makes the button visible again.
                if ( 0 == mItineraryIndex )
                {
                    if ( mIsAdventure )
                    {
                        mView.EditTimesButton.Visible = false;
                    }
                }

                // For example, a middle via with arrival 10:00, layover 15 minutes and departure
                // 10:15 shows all three labels. With a zero layover, or with arrival equal to
                // departure, only the arrival label stays visible.
                if ( ViaPointPositionInRoute.eMiddle == mPos)
                {
                    mView.ArrivalTimeLabel.Visible = true;

                    if ( !mLayover.Equals ( TimeSpan.Zero) )
                    {
                        if ( !mArrivalTime.Equals( mDepartureTime ) )
                        {
                            mView.LayoverTimeLabel.Visible = true;
                            mView.DepartureTimeLabel.Visible = true;
                        }
                        else
                        {
                            mView.LayoverTimeLabel.Visible = false;
                            mView.DepartureTimeLabel.Visible = false;
                        }
                    }
                    else
                    {
                        mView.LayoverTimeLabel.Visible = false;
                        mView.DepartureTimeLabel.Visible = false;
                    }
                }
                else if ( ViaPointPositionInRoute.eFront == mPos )
                {
                    mView.ArrivalTimeLabel.Visible = false;
                    mView.LayoverTimeLabel.Visible = false;
                    mView.DepartureTimeLabel.Visible = true;
                }
                else if ( ViaPointPositionInRoute.eBack == mPos )
                {
                    mView.ArrivalTimeLabel.Visible = true;
                    mView.LayoverTimeLabel.Visible = false;
                    mView.DepartureTimeLabel.Visible = false;
                }
                else if ( ViaPointPositionInRoute.eOnly == mPos )
                {
                    mView.ArrivalTimeLabel.Visible = true;
                    mView.LayoverTimeLabel.Visible = false;
                    mView.DepartureTimeLabel.Visible = false;
                }
            }
            else
            {
                // Collapsed rows show one time: departure for the front via, arrival for every
                // other position.
                if ( ViaPointPositionInRoute.eFront == mPos )
                {
                    mView.ArrivalTimeLabel.Visible = false;
                    mView.LayoverTimeLabel.Visible = false;
                    mView.DepartureTimeLabel.Visible = true;
                }
                else
                {
                    mView.ArrivalTimeLabel.Visible = true;
                    mView.LayoverTimeLabel.Visible = false;
                    mView.DepartureTimeLabel.Visible = false;
                }
            }
        }

        private
        void
        HandleEditableRequested ( Object A_0,
                                EventArgs A_1 )
        {
            // Name and description become editable only for a selected row that is not an
            // adventure point.
            if ( mIsSelected )
            {
                mView.NameLabel.Editable = !mIsAdventure;
                mView.DescriptionLabel.Editable = !mIsAdventure;
            }
        }

        private
        void
        HandleContextMenuOpening ( Object A_0,
                                    CancelEventArgs A_1 )
        {
            // The menu is emptied and rebuilt on every open, so its entries follow the current
            // selection and clipboard state rather than the state when it was last shown.
            mView.ItemContextMenuStrip.Items.Clear();

            // Properties menu item
            if ( !Module1.GetSelection().Empty() )
            {
                mView.ItemContextMenuStrip.Items.Add ( mView.PropertiesMenuItem );
            }
            mView.ItemContextMenuStrip.Items.Add ( mView.AdvancedMenuItem );
            if ( !Module1.GetSelection().Empty() )
            {
                mView.ItemContextMenuStrip.Items.Add ( mView.ShowOnMapMenuItem );
            }
            Module1.AddTrailingSeparator ( mView.ItemContextMenuStrip );
            mView.ItemContextMenuStrip.Items.Add ( mView.MoveUpMenuItem );
            mView.ItemContextMenuStrip.Items.Add ( mView.EditTimesMenuItem );
            mView.ItemContextMenuStrip.Items.Add ( mView.MoveDownMenuItem );
            Module1.AddTrailingSeparator ( mView.ItemContextMenuStrip );
            if ( Module1.GetUserDataEditor().CutEnabled() )
            {
                mView.ItemContextMenuStrip.Items.Add ( mView.CutMenuItem );
            }
            if ( Module1.GetUserDataEditor().CopyEnabled() )
            {
                mView.ItemContextMenuStrip.Items.Add ( mView.CopyMenuItem );
            }
            if ( Module1.GetUserDataEditor().PasteEnabled() )
            {
                mView.ItemContextMenuStrip.Items.Add ( mView.PasteMenuItem );
            }
            Module1.AddTrailingSeparator ( mView.ItemContextMenuStrip );
            mView.ItemContextMenuStrip.Items.Add ( mView.DeleteMenuItem );
        }

        private
        void
        HandlePropertiesClicked ( Object A_0, EventArgs A_1 )
        {
            // The waypoint is selected before ShowProperties runs, so the properties shown are
            // this waypoint's. The Advanced handler below does the same with the route instead.
            WaypointTag_t waypointTag = WaypointTag_t.Waypoint ( WaypointIdHandle.op_PointerDereference ( mWaypointId ) );

            Module1.GetSelection().Set ( waypointTag );
            Module1.GetUserDataEditor().ShowProperties();
        }

        private
        void
        HandleAdvancedMenuItemClicked ( Object A_0, EventArgs A_1 )
        {
            RouteTag_t routeTag = RouteTag_t.Route ( NativeRouteIdHandle.op_PointerDereference ( mRouteId ) );

            Module1.GetSelection().Set ( routeTag );
            Module1.GetUserDataEditor().ShowProperties();
        }

        private
        void
        HandleCut ( Object A_0, EventArgs A_1 )
        {
            Copy();
            IsCut = true;
        }

        private
        void
        HandleCopy ( Object A_0, EventArgs A_1 )
        {
            Copy();
        }

        public
        void
        Copy()
        {
            // Copying goes through the route: a one-element array holding this via's index in the
            // route, together with the route's tag.
            Int32[] routeIndexArray = new Int32[1]
            {
                mRouteViaIndex
            };

            RouteTag_t routeTag = RouteTag_t.Route ( NativeRouteIdHandle.op_PointerDereference ( mRouteId ) );
            Module1.CopySomeVias ( routeIndexArray, routeTag );
        }

        private
        void
        HandlePaste ( Object A_0, EventArgs A_1 )
        {
            raise_PasteWaypoint();
        }

        private
        void
        HandleDelete ( Object A_0, EventArgs A_1 )
        {
            Delete();
        }

        public
        override
        void
        Delete()
        {
            // The menu's Delete entry and external callers both end up in DeleteWaypoint.
            DeleteWaypoint();
        }

        public
        override
        void
        AddViewToControlList ( ControlListIntf aControlList )
        {
            aControlList.AddListItem ( mView );
        }

        public
        override
        void
        RemoveViewFromControlList ( ControlListIntf aControlList )
        {
            aControlList.RemoveListItem ( mView );
        }

        /// <summary>
        /// Copies first, then marks the row as cut; this is the same sequence HandleCut runs for
        /// the menu item.
        /// </summary>
        public
        void
        Cut()
        {
            Copy();
            IsCut = true;
        }

        public
        void
        StartRename()
        {
            mView.StartRename();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override
        void
        Dispose ( [MarshalAs ( UnmanagedType.U1 )] bool A_0 )
        {
            // A true argument runs the full release chain; false only passes disposal on to the
            // base.
            bool flag = !A_0;
            if ( !flag )
            {
                // Each release step sits in the finally of the one before it, so a throwing step
                // does not skip the remaining ones. The order is: own resources, base object,
                // image owner, waypoint handle, route handle, activity profile listener.
                try
                {
                    this . ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base . Dispose ( true );
                    }
                    finally
                    {
                        try
                        {
                            this . mImageOwner . Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this . mWaypointId . Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    this . mRouteId . Dispose();
                                }
                                finally
                                {
                                    this . mActivityProfileListener . Dispose();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                base . Dispose ( false );
            }
        }

        /// <summary>
        /// Released last in Dispose, after both native handles.
        /// </summary>
        private readonly
        ActivityProfileListener mActivityProfileListener;
        private UserListWaypointItem_t mView;

        #pragma warning disable 169
        private
        ViaPointPositionInRoute mPos;
        private
        int mListId;
        private readonly
        NativeRouteIdHandle mRouteId;
        private readonly
        WaypointIdHandle mWaypointId;
        private readonly
        IconData mImageOwner;
        private
        int mItineraryIndex;
        private
        int mRouteViaIndex;
        /// <summary>
        /// Offset in seconds, written only through TimeZoneChange so the label stays in step.
        /// </summary>
        private
        int mTimeZoneChangeInSeconds;
        private
        bool mIsAdventure;
        private
        TimeSpan mTimeZoneOffset;
        private
        TimeSpan mTravelTimeToNextWaypoint;
        /// <summary>
        /// Holds the last expanded state passed to HandleExpandedStateChanged.
        /// </summary>
        private
        bool mIsExpanded;
        /// <summary>
        /// Set by HandleSelectionStateChanged. UpdateViewForSelection and HandleEditableRequested
        /// read it rather than asking the view.
        /// </summary>
        private
        bool mIsSelected;
        private
        bool mCanMoveUp;
        private
        bool mCanMoveDown;
        private
        bool mArrivalTimeUserSet;
        private
        bool mArrivalTimeConflicted;
        private
        bool mDepartureTimeUserSet;
        private
        bool mDepartureTimeConflicted;
        private
        bool mLayoverTimeUserSet;
        private
        string mName;
        private
        string mDescription;
        private
        string mAdventureType;
        private
        DateTime mDepartureTime;
        private
        TimeSpan mLayover;
        private
        DateTime mArrivalTime;
        private
        Image mSymbol;
        private
        int mProfileId;
        #pragma warning restore 169
    }
}
