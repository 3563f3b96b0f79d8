using gdb;

namespace bc
{
    unsafe partial class TripPlannerDayController_t
    {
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
