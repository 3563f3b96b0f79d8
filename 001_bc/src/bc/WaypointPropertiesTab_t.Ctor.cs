namespace bc
{
	partial class WaypointPropertiesTab_t
	{
		/// <summary>
		/// The waypoint tab's fields, as designed; the tab follows unit changes only while it shows
		/// a waypoint.
		/// </summary>
		public WaypointPropertiesTab_t()
		{
			InitializeComponent();
		}
	}
}
