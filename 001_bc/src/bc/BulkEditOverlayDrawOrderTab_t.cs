/*
 * Edits the draw order of many overlays with one 0 to 100 track bar. ShowProperties sets the bar
 * from the first BirdsEye overlay, or else the first KML one, or else 0. Every later value change
 * is written to all overlays in both lists. HideProperties empties the lists, so later changes
 * reach no overlay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The draw order tab of several overlays (BirdsEye and KML) edited together: the slider starts
	/// at the first overlay's draw order and a change is given to every one of them.
	/// </summary>
	internal class BulkEditOverlayDrawOrderTab_t : UserControl, NativeInterop.PropertiesControlIntf_t
	{
		private readonly TrackBar mDrawOrder;
		private List<JnxOverlayTag_t> mJnxOverlays = new List<JnxOverlayTag_t>();
		private List<KmlOverlayTag_t> mKmlOverlays = new List<KmlOverlayTag_t>();

		public BulkEditOverlayDrawOrderTab_t()
		{
			mDrawOrder = new TrackBar();
			mDrawOrder.Dock = DockStyle.Top;
			mDrawOrder.Minimum = 0;
			mDrawOrder.Maximum = 100;
			mDrawOrder.TickFrequency = 10;
			mDrawOrder.ValueChanged += HandleDrawOrderChanged;
			Controls.Add(mDrawOrder);
		}

		public void ShowProperties(List<JnxOverlayTag_t> aJnxOverlays, List<KmlOverlayTag_t> aKmlOverlays)
		{
			mJnxOverlays = aJnxOverlays ?? new List<JnxOverlayTag_t>();
			mKmlOverlays = aKmlOverlays ?? new List<KmlOverlayTag_t>();
			int drawOrder = mJnxOverlays.Count > 0 ? mJnxOverlays[0].DrawOrder : mKmlOverlays.Count > 0 ? mKmlOverlays[0].DrawOrder : 0;
			// The handler is detached while the starting value is set, so showing the tab never
			// writes that value back to the overlays.
			mDrawOrder.ValueChanged -= HandleDrawOrderChanged;
			// The value is clamped because TrackBar.Value throws outside Minimum to Maximum. For
			// example, a draw order of 150 shows as 100, and -5 shows as 0.
			mDrawOrder.Value = Math.Max(mDrawOrder.Minimum, Math.Min(mDrawOrder.Maximum, drawOrder));
			mDrawOrder.ValueChanged += HandleDrawOrderChanged;
		}

		public void HideProperties()
		{
			mJnxOverlays = new List<JnxOverlayTag_t>();
			mKmlOverlays = new List<KmlOverlayTag_t>();
		}

		private void HandleDrawOrderChanged(object aSender, EventArgs aArgs)
		{
			foreach (JnxOverlayTag_t overlay in mJnxOverlays)
			{
				overlay.DrawOrder = mDrawOrder.Value;
			}
			foreach (KmlOverlayTag_t overlay in mKmlOverlays)
			{
				overlay.DrawOrder = mDrawOrder.Value;
			}
		}
	}
}
