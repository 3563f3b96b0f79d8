using gdb;

namespace bc
{
    unsafe partial class TripPlannerDayController_t
    {
        /// <summary>
        /// The day of the trip kept as the list aDayListId, with its row in the itinerary: the
        /// row's menu, route slider, search box and drops act on the day; picking the row selects
        /// the day's list.
        /// </summary>
        public TripPlannerDayController_t(int aDayListId)
        {
            mDayListId = aDayListId;
            mRouteId = new NativeInterop.NativeRouteIdHandle();
            mRouteLine = new NativeInterop.RouteLineHandle();
            mSliderLocation = new NativeInterop.PositionHolder();
            mView = new TripPlannerDayList_t(true, this);
            mView.ItemContextMenuStrip.Opening += HandleContextMenuOpening;
            mView.AdvancedMenuItem.Click += HandleAdvancedClicked;
            mView.RecalculateDayMenuItem.Click += HandleRecalculateDayClicked;
            mView.OptimizeDayMenuItem.Click += HandleOptimizeDayClicked;
            mView.ShowOnMapMenuItem.Click += HandleShowOnMapClicked;
            mView.PasteMenuItem.Click += HandlePasteClicked;
            mView.DeleteMenuItem.Click += delegate { Delete(); };
            mView.SelectionStateChanged += HandleSelectionStateChanged;
            mView.AddPOIControl.RouteTrackBarValueChanged += HandleRouteTrackBarValueChanged;
            mView.AddPOIControl.SearchAlongRouteChanged += HandleSearchAlongRouteChanged;
            mView.AddPOIControl.SearchNearCityTextBox.Enter += HandleLocationTextBoxEnter;
            mView.ItemDropped += HandleItemDropped;
            mView.AddDayBeforeMenuItem.Click += HandleAddDayClicked;
            mView.AddDayAfterMenuItem.Click += HandleAddDayClicked;
        }

        /// <summary>
        /// The day's route under a new key (renamed in its properties) is the day's route still: the
        /// day holds it again once the change is complete, as after a route erase.
        /// </summary>
        protected override void HandleRouteChangeKey(RouteId_t* aOldKey, RouteId_t* aNewKey)
        {
            if (mRouteId.Get() != null && Module1.AreStringsEqual((Standard.NativeString*)((byte*)mRouteId.Get() + 28), (Standard.NativeString*)((byte*)aOldKey + 28)))
            {
                mWaitForTransactionComplete = true;
            }
            base.HandleRouteChangeKey(aOldKey, aNewKey);
        }

        /// <summary>
        /// The day picked as a click on it picks it (a day just added): the day takes the focus
        /// before the pick shows its search box (hidden until then, as on a day not yet picked), so
        /// the focus rests on the day, where the itinerary's keys reach.
        /// </summary>
        internal void PickAsClicked()
        {
            mView.AddPOIControl.Visible = false;
            IsSelected = true;
        }

        /// <summary>
        /// Add Day Before and Add Day After ask the planner for a day beside this one.
        /// </summary>
        private void HandleAddDayClicked(object aSender, System.EventArgs aArgs)
        {
            int lDayListId = mDayListId;
            if (aSender == mView.AddDayBeforeMenuItem)
            {
                HandleAddDayBefore(&lDayListId);
            }
            else
            {
                HandleAddDayAfter(&lDayListId);
            }
        }

        /// <summary>
        /// The day shows a row for each stop of its itinerary, in order, and holds the route through
        /// them that the store keeps, whose slider then shows from its first stop to its last.
        /// </summary>
        public override void Refresh()
        {
            mView.ClearAllChildren();
            DisposeChildren();
            mRouteId.Reset(Module1.CloneRouteId(Module1.GetTripDayRoute(mDayListId)));
            System.IntPtr[] lStops = Module1.GetItineraryWaypoints(mDayListId).ToArray();
            for (int i = 0; i < lStops.Length; i++)
            {
                AddChild(new TripPlannerWaypointItemController_t(mDayListId, (WaypointId_t*)lStops[i], i, lStops.Length), mView);
            }
            if (mRouteId.Get() != null)
            {
                mView.AddPOIControl.StartCity = Module1.UserItemName((void*)lStops[0]);
                mView.AddPOIControl.EndCity = Module1.UserItemName((void*)lStops[lStops.Length - 1]);
                geo.Position_t lEnd;
                string lAtEnd;
                string lCity;
                Module1.GetRoutePositionAtStep(mRouteId.Get(), 0, 1, &lEnd, out lAtEnd, out lCity);
                mView.AddPOIControl.StartTime = lAtEnd;
                Module1.GetRoutePositionAtStep(mRouteId.Get(), 1, 1, &lEnd, out lAtEnd, out lCity);
                mView.AddPOIControl.EndTime = lAtEnd;
                mView.AddPOIControl.ShowTrackBar();
                RefreshSlider(false);
            }
        }

        /// <summary>
        /// The day picked in the itinerary selects its list, as a picked hub or stop selects theirs.
        /// </summary>
        private void HandleSelectionStateChanged(bool aIsSelected)
        {
            ListTag_t lList = Module1.GetFeatures().List(mDayListId);
            if (aIsSelected && lList != null && Module1.GetSelection().SelectedDisplayGroup() != lList)
            {
                Module1.GetSelection().SelectDisplayGroup(lList.Id);
            }
        }

        /// <summary>
        /// Deleting the day (its menu's Delete, or Delete while it is picked) asks the planner.
        /// </summary>
        public override void Delete()
        {
            int lDayListId = mDayListId;
            HandleDeleteDay(&lDayListId);
        }

        /// <summary>
        /// A stop dragged from a day, or a find result, joins the day where it was dropped.
        /// </summary>
        private void HandleItemDropped(object aItem)
        {
            if (aItem is UserListWaypointItem_t)
            {
                UserWaypointItemDropped((UserListWaypointItem_t)aItem);
            }
            else if (aItem is FindResult_t)
            {
                FindResultItemDropped((FindResult_t)aItem);
            }
        }

        /// <summary>
        /// The slider picks a spot along the day's route: the panel shows the time, distance and
        /// nearest city there, and the planner's marker moves to it when asked.
        /// </summary>
        private void RefreshSlider(bool aMoveMarker)
        {
            RouteTraversalPanel_t lPanel = mView.AddPOIControl;
            if (lPanel == null || mRouteId.Get() == null)
            {
                return;
            }
            geo.Position_t lPosition;
            string lTimeAndDistance;
            string lNearbyCity;
            Module1.GetRoutePositionAtStep(mRouteId.Get(), lPanel.RouteTrackBarValue, lPanel.RouteTrackBarSteps, &lPosition, out lTimeAndDistance, out lNearbyCity);
            lPanel.LocationTimeAndDistance = lTimeAndDistance;
            lPanel.NearbyCity = lNearbyCity;
            if (aMoveMarker)
            {
                TripPlannerManager_t.Instance.UpdateMarkerPosition(&lPosition);
            }
        }

        /// <summary>
        /// The quick search looks along this day's route while the panel asks for it.
        /// </summary>
        private void RefreshSearchAlongRoute()
        {
            RouteTraversalPanel_t lPanel = mView.AddPOIControl;
            bool lAlongRoute = lPanel != null && lPanel.SearchAlongRoute && mRouteId.Get() != null;
            Module1.GetQuickSearchController().RouteToSearchAlong = lAlongRoute ? new SearchRoute(mRouteId.Get()) : null;
        }

        /// <summary>
        /// The waypoint joins the day where it was dropped (after the item when dropped on its
        /// lower half) and is selected.
        /// </summary>
        private void AddWaypointToDayAtDroppedIndex(WaypointId_t* aWaypoint)
        {
            Database_t* lDatabase = *(Database_t**)((byte*)Module1.GetCurrentUser() + 76);
            int lWptIndex = mView.DroppedIndex + (!mView.DroppedOnTop ? 1 : 0);
            Module1.InsertWaypointInItinerary(mDayListId, aWaypoint, lWptIndex, lDatabase);
            SelectItineraryIndex(lWptIndex);
        }

        private void DisposeManagedResources()
        {
            if (mDatePickerForm != null)
            {
                mDatePickerForm.Dispose();
                mDatePickerForm = null;
            }
            if (mSliderLocation != null)
            {
                mSliderLocation.Dispose();
            }
        }
    }
}
