namespace bc
{
	internal partial class RouteOptionsProfilePanel_t
	{
		/// <summary>
		/// The route's profile options: the radio buttons follow the route's profile id (custom
		/// for 0, activity profiles otherwise). The route preferences holder starts empty.
		/// </summary>
		public RouteOptionsProfilePanel_t(RouteTag_t aRouteTag)
		{
			mRouteTag = aRouteTag;
			mPreferences = new NativeInterop.NativePointerHolder2();
			mDisplayingTruckOrRV = false;
			InitializeComponent();
			HandleProfileTypeChanged(this, System.EventArgs.Empty);
			mRouteTag.ProfileIdChanged += new System.EventHandler(HandleProfileTypeChanged);
		}
	}
}
