/*
 * Passes the display pointer to the MapEvents_t base and adds nothing.
 */
using bc;
using map;

namespace ci
{
   class MapEventsImpl_t : MapEvents_t
   {
   public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay)
   :
   base(aDisplay)
   {
   }
   }
}
