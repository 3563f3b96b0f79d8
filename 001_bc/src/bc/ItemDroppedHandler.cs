/*
 * Raised by a TripPlannerDayList_t with the dropped item, which is typed only as object.
 */
using gdb;

namespace bc
{
    delegate void ItemDroppedHandler( TripPlannerDayList_t aSender, object aItem );
}
