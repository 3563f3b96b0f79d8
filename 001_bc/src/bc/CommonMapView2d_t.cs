using System.Windows.Forms;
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

		/// <summary>
		/// The view gets its display on the map collection's products, sized to it, registered
		/// with the collection as its master display; the pointer's position goes to the status bar.
		/// </summary>
		public unsafe void Initialize()
		{
			MapDisplayCollection_t vMaps = MapDisplayCollection_t.Instance;
			CreateDisplay(vMaps.ProductSelection(), vMaps.MapFactory(), (map.MapCache_t*)vMaps.MapCache(), default(map.Orientation_t));
			Module1.ResizeDisplay(Display2d(), ClientSize.Width, ClientSize.Height);
			vMaps.RegisterDisplay((MapDisplay.DisplayIntf_t*)Display());
			vMaps.MasterDisplay(this);
			MouseMove += HandleMouseMove;
			MouseLeave += StatusLabelController_t.Instance.HandleMapViewMouseLeave;
		}

		private unsafe void HandleMouseMove(object aSender, MouseEventArgs aArgs)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition((MapDisplay.NearestSearchIntf_t*)Display(), aArgs.X, aArgs.Y, &vPosition);
			using (PositionTag_t vTag = new PositionTag_t(&vPosition))
			{
				StatusLabelController_t.Instance.SetCoordinateText(Module1.FormatPositionWithGeoSettings(vTag));
			}
		}
	}
}
