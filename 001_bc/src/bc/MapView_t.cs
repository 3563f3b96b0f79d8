using System.Windows.Forms;
using map;

namespace bc
{
	/// <summary>
	/// A map panel of the main window (2D, 3D or the mini map): it owns a native display and the
	/// view controller that moves, zooms and turns it from keys, wheel and on-screen buttons. The
	/// tools take their targets as panels; a map panel takes the focus, so keys reach it.
	/// </summary>
	internal abstract class MapView_t : Panel, MapViewIntf_t
	{
		protected ViewController_t mViewController;

		protected MapView_t()
		{
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;
		}

		/// <summary>The arrows move the map (the view controller), not the focus.</summary>
		protected override bool IsInputKey(Keys aKeyData)
		{
			Keys vKey = aKeyData & Keys.KeyCode;
			return vKey == Keys.Left || vKey == Keys.Right || vKey == Keys.Up || vKey == Keys.Down || base.IsInputKey(aKeyData);
		}

		private MapEvents_t mEvents;

		/// <summary>
		/// The size, scale and drawing events of this view's display, made on first use.
		/// </summary>
		public unsafe MapEvents_t Events()
		{
			if (mEvents == null)
			{
				mEvents = new aj.MapEventsImpl_t((MapDisplay.DisplayIntf_t*)Display());
			}
			return mEvents;
		}

		public ViewController_t ViewController()
		{
			return mViewController;
		}

		public abstract unsafe DisplayIntf_t* Display();

		// Allocates and returns the GeoProjector. Caller must free.
		public abstract unsafe GeoProjectorIntf_t* Projector();

		public abstract void Shutdown();

		public abstract string DisplayLabel { get; }

		public abstract bool DisplayEnabled { get; }

		public abstract void EnableDisplay();

		public abstract void DisableDisplay();
	}
}
