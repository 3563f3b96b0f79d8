/*
 * Map event handler that only passes its display pointer to the MapEvents_t base.
 */
using bc;

namespace aj
{
	class MapEventsImpl_t : MapEvents_t
	{
		public unsafe MapEventsImpl_t(map.DisplayIntf_t* aDisplay)
			: base(aDisplay)
		{
		}
	}
}
