using System;

namespace bc
{
	partial class FindMenu_t
	{
		/// <summary>
		/// Finds the places of every category nearest the active waypoint, as the map's
		/// "find nearest places" does around a click. Nothing happens without an active waypoint.
		/// </summary>
		private unsafe void HandleFindNearUserDataClicked(object sender, EventArgs e)
		{
			ActiveData_t vActiveData = Module1.GetActiveData();
			if (!vActiveData.ActiveWaypointIsKnown())
			{
				return;
			}
			WaypointTag_t vWaypoint = WaypointTag_t.Waypoint(vActiveData.ActiveWaypointId());
			if (vWaypoint != null && vWaypoint.Position != null)
			{
				Module1.GetFindController().FindNear(new MapFeatureFindFilter_t((int)mpl.Items_t.kAllCategories, 0), vWaypoint.Position.NativePosition);
			}
		}
	}
}
