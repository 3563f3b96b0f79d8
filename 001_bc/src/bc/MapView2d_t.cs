namespace bc
{
	/// <summary>
	/// The main window's 2D map view.
	/// </summary>
	internal class MapView2d_t : CommonMapView2d_t
	{
	}
}
