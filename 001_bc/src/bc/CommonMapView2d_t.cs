using map;

namespace bc
{
	/// <summary>
	/// A 2D map view on a full map display (the main window's 2D view): creates the display and
	/// the view controller that works on its scale and projector.
	/// </summary>
	internal class CommonMapView2d_t : MapView2dBase_t
	{
		protected override unsafe void CreateDisplay(
					tdb.ProductSelection_t* aProductSelection,
					mpl.MapFactory_t* aMapFactory,
					map.MapCache_t* aMapCache,
					map.Orientation_t aOrientation)
		{
			Module1.CreateMapDisplay(mDisplay, aProductSelection, aMapFactory, aMapCache, aOrientation);
			mViewController = new ViewController_t(this, Module1.DisplayScale(Display()), Module1.DisplayProjector(Display()));
		}
	}
}
