namespace bc_t
{
	/// <summary>
	/// Where a waypoint id comes from, as the trip planner's day list compares it
	/// (TripPlannerDayList_t.OnDragOver). The native id keeps it as an int at 52
	/// (gdb.WaypointId_t.Source); only the name the code compares against is declared.
	/// </summary>
	internal enum broadcam_source
	{
		eSourceMyPlaces
	}
}
