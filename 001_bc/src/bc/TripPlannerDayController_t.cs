/*
 * Drives one day of the trip planner itinerary, linking a day list view to the day's list id,
 * native route id and loaded route line. Erase events for routes or waypoints only raise a pending
 * flag, and the day refreshes once when the data transaction completes. The context menu is
 * rebuilt on each opening, and its clicks forward to the user data editor or raise events.
 * Waypoints dragged from other days are transferred, waypoints dragged within the day are moved,
 * and find results are inserted; afterwards the item at the new itinerary index is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using gdb;
using NativeInterop;
using Standard;

namespace bc
{
    unsafe partial class TripPlannerDayController_t : TripPlannerItineraryItemControllerBase_t
	{
        // need to keep the list ID, as the displaygroup might not be constructed when we need it.
        private int mDayListId = 0;

        // This is the route Id when there is a valid route for this day.
        private readonly NativeRouteIdHandle mRouteId;

		// This is the route line when we've loaded the route into memory.
		private readonly RouteLineHandle mRouteLine;

        #region AddViewToControlList
        public override void AddViewToControlList(ControlListIntf aControlList)
		{
            aControlList.AddListItem(mView);
        }
		#endregion

        #region RemoveViewFromControlList
		public override void RemoveViewFromControlList(ControlListIntf aControlList)
        {
            aControlList.RemoveListItem( mView );
        }
        #endregion

        #region Day
        public string Day
        {
            get
            {
                return mDay;
            }

            set
            {
                // Setting the same string again raises no change notification; Month follows the
                // same rule.
                if (value != mDay)
                {
                    mDay = value;
                    NotifyPropertyChanged("Day");
                }
            }
        } // Day
        #endregion

        #region Month
        public string Month
        {
            get
            {
                return mMonth;
            }

            set
            {
                if (value != mMonth)
                {
                    mMonth = value;
                    NotifyPropertyChanged("Month");
                }
            }
        } // Month
        #endregion

        #region ListId
        public int ListId
        {
            get
            {
                return mDayListId;
            }
            set
            {
                mDayListId = value;
                // Changing the list id resets the route line, so a line loaded for the previous
                // list is not kept.
                mRouteLine.Reset();
            }
        }
        #endregion

        #region ShowIndefiniteProgress
        public void ShowIndefiniteProgress(string aMessage)
        {
            // The progress picture stays visible until HideIndefiniteProgress; the message becomes
            // its hover tooltip and is also shown at once for 6000 ms, six seconds.
            mView.ProgressPictureBox.Visible = true;
            mView.ToolTip.SetToolTip(mView.ProgressPictureBox, aMessage);
            mView.ToolTip.Show(aMessage, mView.ProgressPictureBox, 6000);
        }
        #endregion

        #region HideIndefiniteProgress
        public void HideIndefiniteProgress()
        {
            mView.ProgressPictureBox.Visible = false;
        }
        #endregion

        #region HandleRouteErase
        protected override void HandleRouteErase(RouteId_t* aRouteId)
        {
            // The flag is set for every route erase, including one for another day's route; the
            // refresh waits for HandleTransactionComplete so it runs after the whole transaction.
            mWaitForTransactionComplete = true;

            // don't make a change if its not our route - that way, if we do decide to allow
            // multiple trip plans at some point, we won't have broken selecting an individual plan.
            if ((mRouteId.Get() != null) &&
                (Module1.AreStringsEqual((NativeString*)((byte*)mRouteId.Get() + 28), (NativeString*)((byte*)aRouteId + 28))))
            {
                // Clipboard markers are cleared only when this day has a route and the strings
                // read at the same offset in both route ids compare equal; a day without a route
                // never clears them.
                Module1.GetClipboardStore().ClearMarkers();
            }
            base.HandleRouteErase(aRouteId);
        }
        #endregion

        #region HandleBulkErase
        protected override void HandleBulkErase(WaypointList2* aWpts,
                                                RouteList* aRtes,
                                                TrackList* aTrks,
                                                CustomOverlayList* aKovls,
                                                JnxOverlaysSet* aJovls,
                                                GroundOverlayList* aGovls)
        {
            // An erase of only tracks or overlays leaves the flag as it was, so on its own it
            // causes no refresh.
            if (aWpts->size() > 0 || aRtes->size() > 0)
            {
                mWaitForTransactionComplete = true;
            }

            base.HandleBulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
        }
        #endregion

        #region HandleTransactionComplete
        protected override void HandleTransactionComplete(TableChanges* aTableChanges)
        {
            // However many erase events set the flag, Refresh runs once here, and clearing the
            // flag afterwards keeps later transactions without erases from refreshing.
            if (mWaitForTransactionComplete)
            {
                Refresh();
                mWaitForTransactionComplete = false;
            }
            base.HandleTransactionComplete(aTableChanges);
        }
		#endregion

        #region HandleSelectedDisplayGroupChanged
        protected override void HandleSelectedDisplayGroupChanged(DisplayGroup_t aNewSelectedGroup)
        {
            // Only a list tag with this day's list id selects the day; any other group, or a group
            // that is not a list, leaves its selection unchanged.
            ListTag_t lQuickListTag = aNewSelectedGroup as ListTag_t; 
            if (lQuickListTag != null && mDayListId == lQuickListTag.ListId)
            {
                this.IsSelected = true;
            }
        }
        #endregion

        #region HandleRouteTrackBarValueChanged
        private void
        HandleRouteTrackBarValueChanged( object aSender, EventArgs aArgs )
        {
            // The slider is refreshed before the search along route, and then the quick search
            // controller is handed the current cue text and the search-near box.
            RefreshSlider( true );
            RefreshSearchAlongRoute();
            Module1.GetQuickSearchController().CheckForCueTextAndStartSearch(mCurrentCueText, mView.AddPOIControl.SearchNearCityTextBox  );
        }
        #endregion

        #region HandleSearchAlongRouteChanged
        private void
        HandleSearchAlongRouteChanged( object aSender, EventArgs aArgs )
        {
            // Nothing is refreshed while the view has no add-POI control.
            if( mView.AddPOIControl != null )
            {
                RefreshSearchAlongRoute();
            }
        }
        #endregion

        #region HandleLocationTextBoxEnter
        private void
        HandleLocationTextBoxEnter( object aSender, EventArgs aArgs )
        {
            // Each time the search-near box is entered, the quick search controller is attached to
            // it with trip planner scoring, and the search along route is refreshed.
            Module1.GetQuickSearchController().AttachControl( Module1.GetApplication().MainWindowHandle, mView.AddPOIControl.SearchNearCityTextBox, true, true, true, true, QuickSearchController_t.ScoreType_t.eTripPlanner );
            RefreshSearchAlongRoute();
        }
        #endregion

        #region HandleContextMenuOpening
        private void HandleContextMenuOpening( object aSender, CancelEventArgs aArgs )
        {
            // if the context menu strip is opened in the location box, don't do that.
            // That context menu is handled on the MouseRightClick
            if( mView.AddPOIControl.Bounds.Contains( mView.PointToClient( Cursor.Position ) ) )
            {
                aArgs.Cancel = true;
            }
            // Items are cleared and re-added on every opening so the route, recalculate, optimize,
            // paste and delete entries match the current state.
            mView.ItemContextMenuStrip.Items.Clear();

			// The Advanced item appears only when the day has a route, matching the check in
			// HandleAdvancedClicked.
			if (mRouteId.Get() != null)
            {
                mView.ItemContextMenuStrip.Items.Add(mView.AdvancedMenuItem);
            }

			Module1.AddTrailingSeparator(mView.ItemContextMenuStrip);
            if (Module1.GetUserDataEditor().CanRecalculateDay())
            {
                mView.ItemContextMenuStrip.Items.Add(mView.RecalculateDayMenuItem);
            }
            if (Module1.GetUserDataEditor().CanOptimizeRoute())
            {
                mView.ItemContextMenuStrip.Items.Add(mView.OptimizeDayMenuItem);
            }
			Module1.AddTrailingSeparator(mView.ItemContextMenuStrip);

			mView.ItemContextMenuStrip.Items.Add(mView.ShowOnMapMenuItem);

            if (Module1.GetUserDataEditor().PasteEnabled())
			{
				Module1.AddTrailingSeparator(mView.ItemContextMenuStrip);
				mView.ItemContextMenuStrip.Items.Add(mView.PasteMenuItem);
            }            

            if( Module1.GetUserDataEditor().RemoveFolderAndDeleteDataEnabled() )
            {
                mView.ItemContextMenuStrip.Items.Add( mView.DeleteMenuItem );
            }
			Module1.AddTrailingSeparator(mView.ItemContextMenuStrip);

			// The add-day items always end the menu, with the after-day item first.
			ToolStripItem[] Items = new ToolStripItem[2];
            Items[0] = mView.AddDayAfterMenuItem;
            Items[1] = mView.AddDayBeforeMenuItem;	
            mView.ItemContextMenuStrip.Items.AddRange(Items);
        } // HandleContextMenuOpening
        #endregion

        #region HandleAdvancedClicked
        private void
        HandleAdvancedClicked( object aSender, EventArgs aArgs )
        {
            if (mRouteId.Get() != null)
            {
                // The day's route becomes the current selection before the properties are shown;
                // without a route the click does nothing.
                RouteTag_t lTag = RouteTag_t.Route(mRouteId.Get());
                Module1.GetSelection().Set(lTag);
                Module1.GetUserDataEditor().ShowProperties();
            }
        }
        #endregion

        #region HandleRecalculateDayClicked
        private void HandleRecalculateDayClicked( object aSender, EventArgs aArgs )
        {
            // This handler and the next two pass no day or route to the editor.
            Module1.GetUserDataEditor().RecalculateDay();
        }
        #endregion // HandleRecalculateDayClicked

        #region HandleOptimizeDayClicked
        private void HandleOptimizeDayClicked( object aSender, EventArgs aArgs )
        {
            Module1.GetUserDataEditor().OptimizeRoute();
        }
        #endregion // HandleOptimizeDayClicked

        #region HandleShowOnMapClicked
        private void HandleShowOnMapClicked( object aSender, EventArgs aArgs )
        {
            Module1.GetUserDataEditor().ZoomToSelectedData();
        }
        #endregion // HandleShowOnMapClicked

        #region HandlePasteClicked
        private void
        HandlePasteClicked( object aSender, EventArgs aArgs )
        {
            // fire this event up, so this controller will be asked to execute the paste at its location.
            // This is the precise behavior we want when the context menu is firing up.
            raise_PasteWaypoint();
        }
        #endregion

        #region IsSelected
        public override bool IsSelected
        {
            get
            {
                // Selection, selectability and cut state are read from and written to the view.
                return mView.IsSelected;
            }
            set
            {
                mView.IsSelected = value;
            }
        }
        #endregion
		
		#region IsSelectable
		public override bool IsSelectable
		{
			get
			{
				return mView.IsSelectable;
			}
		}
		#endregion
		
        #region IsCut
        public override bool IsCut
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
        #endregion

        #region GetControllerWithItineraryIndex
        /// <summary>
        /// Every child is cast to a waypoint item controller, so any other child type throws; the
        /// first child with the given itinerary index is returned, or null if none has it.
        /// </summary>
        private TripPlannerWaypointItemController_t GetControllerWithItineraryIndex(int anItineraryIndex)
        {
            TripPlannerWaypointItemController_t lWpItemController;
            foreach (TripPlannerItineraryItemControllerBase_t lSubController in mChildren)
            {
                lWpItemController = (TripPlannerWaypointItemController_t)lSubController;
                if (lWpItemController.ItineraryIndex == anItineraryIndex)
                {
                    return lWpItemController;
                }
            }
            return null;
        }
        #endregion

        #region UserWaypointItemDropped
        private void UserWaypointItemDropped(UserListWaypointItem_t aWaypointItem)
        {
            // The database pointer is read from the current user object and used by both the
            // transfer and the move.
            Database_t* lDatabase = *(Database_t**)((byte*)Module1.GetCurrentUser() + 76);
            int lNewDayListId = mDayListId;
            int lWptIndex = mView.DroppedIndex;

            // Example across days: a drop on the bottom half of the item at index 2 gives insert
            // index 3, and a drop on the top half gives index 2. The source is named by its list
            // id and route via index, while the target is an itinerary position.
            if (aWaypointItem.Controller.ListId != mDayListId)
            {
                // insert ABOVE or BELOW the item if we are not dropping on the top half of the day list item.
                lWptIndex += !mView.DroppedOnTop ? 1 : 0;

                // Transfer it to the day list.
                TripPlannerItineraryItemControllerBase_t lFromDay = aWaypointItem.Controller.Parent;
                Module1.TransferWaypointToItinerary(aWaypointItem.Controller.ListId,
                                                            aWaypointItem.Controller.RouteViaIndex,
                                                            lNewDayListId,
                                                            lWptIndex,
                                                            lDatabase);

                // Both days show their stops again (a day that has no route before or after the
                // move hears of no route change).
                if (lFromDay != null)
                {
                    lFromDay.Refresh();
                }
                Refresh();

                // select the item that is inserted.
                SelectItineraryIndex(lWptIndex);
            }
            else if (lWptIndex != aWaypointItem.Controller.ItineraryIndex )
            {
                // moving in same day list.
                if (aWaypointItem.Controller.ItineraryIndex > lWptIndex )
                {
                    // moving up place one down so we don't do the same index as above.
                    lWptIndex++;
                }

                // place the item above the target item when it was dropped on the top half of it.
                lWptIndex += mView.DroppedOnTop ? -1 : 0;

                // Example within the day: an item at 5 dropped on the bottom half of index 2 gives
                // 3, just below the target, and on the top half gives 2; an item at 1 dropped on
                // the bottom half of 4 stays at 4. Dropping an item on itself moves nothing, and a
                // result of -1 skips both the move and the selection.
                if (lWptIndex != -1)
                {
                    // Move it to its new location in the day list.
                    Module1.MoveWaypointInItinerary(lNewDayListId,
                                                            aWaypointItem.Controller.RouteViaIndex,
                                                            lWptIndex, 
                                                            lDatabase);

                    // select the item that is inserted.
                    SelectItineraryIndex(lWptIndex);			
                }
            }
        } // UserWaypointItemDropped
		#endregion

        #region FindResultItemDropped
        /// <summary>
        /// This event handler accepts the find result item that was dropped into the day list.
        /// </summary>
        private void FindResultItemDropped(FindResult_t aFindResult)
        {
            WaypointIdHandle2 lWaypoint = null;
            ListTag_t lListTag = Module1.GetDisplayGroup().List(mDayListId);
            Module1.InsertWaypointWithDataStore(Module1.GetWaypointFactory(), ref lWaypoint, lListTag.DataStore, aFindResult);
            // The handle filled in by the insertion is disposed when the block ends, whether or
            // not the waypoint was added to the day.
            using (lWaypoint)
            {
                if (lWaypoint.IsKnown())
                {
                    AddWaypointToDayAtDroppedIndex(lWaypoint.Value());
                }
            }
        } // FindResultItemDropped
        #endregion

        #region SelectItineraryIndex
        internal void SelectItineraryIndex(int anItineraryIndex)
        {
            // Controllers are gathered by GetAllControllers, and the first waypoint controller
            // with a matching itinerary index is selected; other controllers are not deselected
            // here, and no match selects nothing.
            List<TripPlannerItineraryItemControllerBase_t> lControllers = new List<TripPlannerItineraryItemControllerBase_t>();
            GetAllControllers(lControllers);
            foreach (TripPlannerItineraryItemControllerBase_t lController in lControllers)
            {
                TripPlannerWaypointItemController_t lWpItemController = lController as TripPlannerWaypointItemController_t;
                if (lWpItemController != null && lWpItemController.ItineraryIndex == anItineraryIndex)
                {
                    lWpItemController.IsSelected = true;
                    return;
                }
            }
        }
        #endregion

        #region HasValidRoute
        public bool HasValidRoute
        {
            get
            {
                return (mRouteId.Get() != null);
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each step runs in a finally of the one before, so a throw still lets the base
                // dispose and both native handles release, the route line before the route id.
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mRouteLine.Dispose();
                        }
                        finally
                        {
                            mRouteId.Dispose();
                        }
                    }
                }
            }
            else
            {
                // On finalization only the base is told, and the route line handle is left to its
                // own finalizer.
                base.Dispose(false);
            }
        }
        #endregion // Dispose

        #region Members
        private TripPlannerDayList_t mView;        
        private TripPlannerDatePickerForm_t mDatePickerForm;
        private PositionHolder mSliderLocation;

		private String mMonth = "";
        private String mDay = "";

		private String mCurrentCueText = "";

        /// <summary>
        /// Set by the erase handlers and cleared after the refresh in HandleTransactionComplete.
        /// </summary>
        private bool mWaitForTransactionComplete;

        private bool mIsSelected;
        #endregion
    }
} // namespace bc
