/*
 * Subclasses MapEvents_t only to pass the display through to the base constructor.
 */
using bc;
using map;

namespace l
{
    internal class MapEventsImpl_t : MapEvents_t
    {
        public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay) : base(aDisplay)
        {
        }
    }
}
