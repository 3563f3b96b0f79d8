/*
 * Raised by a TripPlannerDayList_t with the deleted waypoint list item.
 */
using gdb;

namespace bc
{
    delegate void WaypointItemDeletedHandler( TripPlannerDayList_t aSender, UserListWaypointItem_t aItem );
}
