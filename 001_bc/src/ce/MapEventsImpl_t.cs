/*
 * Passes a native display pointer unchanged to the base map events constructor.
 */
namespace ce
{
    using bc;
    using map;

    internal class MapEventsImpl_t : MapEvents_t
    {
        public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay) : base(aDisplay)
        {
        }
    }
}
