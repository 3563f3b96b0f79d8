namespace bc
{
	partial class GeoCacheTag_t
	{
		/// <summary>
		/// Made through Create and CreateFromWaypointId, whose Init fills it; it starts holding no
		/// waypoint key.
		/// </summary>
		private GeoCacheTag_t()
		{
			mWaypointKey = new NativeInterop.WaypointIdHandle();
		}
	}
}
