namespace bc
{
	partial class WaypointPropertiesTab_t
	{
		/// <summary>
		/// The waypoint tab's fields, as designed, with the display modes to choose from (as the
		/// bulk edit tab offers them); the tab follows unit changes only while it shows a waypoint.
		/// </summary>
		public WaypointPropertiesTab_t()
		{
			InitializeComponent();
			mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName));
			mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolOnly));
			mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndDescription));
		}
	}
}
