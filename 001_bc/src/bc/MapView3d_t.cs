using System.Windows.Forms;
using map;

namespace bc
{
	/// <summary>
	/// The main window's 3D map view. No 3D display is created here, so it reports no display and
	/// only keeps its enabled state.
	/// </summary>
	internal class MapView3d_t : MapView_t
	{
		/// <summary>Why the 3D view could not be shown.</summary>
		public enum FailureCode_t
		{
		}

		private bool mEnabled;

		/// <summary>Its view controller (enabled and disabled with the other views) has no display to move.</summary>
		public unsafe MapView3d_t()
		{
			mViewController = new ViewController_t(this, null, null);
		}

		public override unsafe DisplayIntf_t* Display()
		{
			return null;
		}

		public override unsafe GeoProjectorIntf_t* Projector()
		{
			return null;
		}

		public override void Shutdown()
		{
		}

		public override string DisplayLabel { get { return ""; } }

		public override bool DisplayEnabled { get { return mEnabled; } }

		public override void EnableDisplay()
		{
			mEnabled = true;
		}

		public override void DisableDisplay()
		{
			mEnabled = false;
		}

		/// <summary>Like the 2D views, the display repaints the whole client rectangle itself.</summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
