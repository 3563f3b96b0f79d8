/*
 * Passes a native map display pointer to the map events base class unchanged.
 */
namespace aj {
    internal class MapEventsImpl_t : bc.MapEvents_t {
        //  Functions
        public unsafe MapEventsImpl_t( MapDisplay.DisplayIntf_t* aDisplay ) : base( aDisplay ) {
        }
    }
}
