namespace bc
{
	/// <summary>
	/// What the properties dialog shows, for the device's view of it: Display records the route,
	/// track or waypoint that the dialog has just bound its pages to.
	/// </summary>
	internal class DeviceCharacteristics_t
	{
		private object mDisplayedItem;

		public object DisplayedItem
		{
			get { return mDisplayedItem; }
		}

		public void Display(RouteTag_t aRoute)
		{
			mDisplayedItem = aRoute;
		}

		public void Display(TrackTag_t aTrack)
		{
			mDisplayedItem = aTrack;
		}

		public void Display(WaypointTag_t aWaypoint)
		{
			mDisplayedItem = aWaypoint;
		}
	}
}
