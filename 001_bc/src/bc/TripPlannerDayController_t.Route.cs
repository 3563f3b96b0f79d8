using gdb;

namespace bc
{
    unsafe partial class TripPlannerDayController_t
    {
        /// <summary>
        /// The day's route, or null while the day has none.
        /// </summary>
        public RouteId_t* RouteId
        {
            get { return mRouteId.Get(); }
        }
    }
}
