/*
 * Adds no behaviour; it passes the native display pointer straight to the MapEvents_t base
 * constructor.
 */
using bc;
using map;

namespace at {
    class MapEventsImpl_t:  MapEvents_t {
        public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay): base(aDisplay) {}
    }
}
