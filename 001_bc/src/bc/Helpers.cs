using gdb;

namespace bc
{
	/// <summary>
	/// The geocache visit helpers of the properties tab: whether the waypoint's cache is logged
	/// as found, and logging a visit of a kind for it. The visits are kept by the native side.
	/// </summary>
	internal static class Helpers
	{
		public static unsafe bool IsFound(WaypointId_t* aWaypointId)
		{
			return Module1.IsGeocacheFound(aWaypointId);
		}

		public static unsafe void SetGeoCacheVisit(WaypointId_t* aWaypointId, GeocacheVisit_t.VisitType_t aVisitType)
		{
			Module1.SetGeocacheVisit(aWaypointId, aVisitType);
		}
	}
}
