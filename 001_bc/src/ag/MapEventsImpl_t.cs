/*
 * Adds no behavior; only passes the native display pointer to bc.MapEvents_t.
 */
namespace ag
{
    class MapEventsImpl_t : bc.MapEvents_t
    {
        public unsafe MapEventsImpl_t(map.DisplayIntf_t* aDisplay)
            : base(aDisplay)
        {
        }
    }

}
