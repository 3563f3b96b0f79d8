namespace bc
{
	partial class VideoWaypointPropertiesTab_t
	{
		/// <summary>
		/// The video waypoint tab's fields and video pane, as designed; the pane plays only while
		/// the tab is shown (it follows the page manager's tab changes until released).
		/// </summary>
		public VideoWaypointPropertiesTab_t()
		{
			InitializeComponent();
			NativeInterop.Singleton_t<PageManager_t>.Instance.TabDisplayChanged += HandleTabDisplayChanged;
		}
	}
}
