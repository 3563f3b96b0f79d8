/*
 * Map event handler bound to a native display pointer, with all behaviour inherited from
 * bc.MapEvents_t.
 */
namespace ao {
    internal class MapEventsImpl_t : bc.MapEvents_t {
        public unsafe MapEventsImpl_t(map.DisplayIntf_t* aDisplay) : base((map.DisplayIntf_t*)aDisplay) {
        }
    }
}
