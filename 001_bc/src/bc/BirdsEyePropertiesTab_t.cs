/*
 * Lays out a BirdsEye overlay's properties in two columns: a name box bound to the overlay's Name,
 * and a draw-order control beside it. ShowProperties binds and HideProperties unbinds, so the two
 * calls must alternate; a second binding of Text on the same box throws.
 */
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The properties tab of a BirdsEye imagery overlay: its name, edited in place, and its draw
	/// order among the map's overlays.
	/// </summary>
	internal class BirdsEyePropertiesTab_t : UserControl, NativeInterop.PropertiesControlIntf_t
	{
		private readonly TextBox mName;
		private readonly DrawOrderControl_t mDrawOrderControl;
		private JnxOverlayTag_t mOverlay;

		public BirdsEyePropertiesTab_t()
		{
			TableLayoutPanel layout = new TableLayoutPanel();
			layout.Dock = DockStyle.Fill;
			layout.ColumnCount = 2;
			layout.RowCount = 1;
			// The first column takes all the width the auto-sized draw-order column leaves.
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			mName = new TextBox();
			mName.Dock = DockStyle.Top;
			mDrawOrderControl = new DrawOrderControl_t();
			mDrawOrderControl.Dock = DockStyle.Fill;
			layout.Controls.Add(mName, 0, 0);
			layout.Controls.Add(mDrawOrderControl, 1, 0);
			Controls.Add(layout);
		}

		public void ShowProperties(JnxOverlayTag_t aOverlay)
		{
			mOverlay = aOverlay;
			// With OnValidation, the name is written back only when the box validates, such as
			// when focus leaves it, and not on each keystroke.
			mName.DataBindings.Add("Text", mOverlay, "Name", false, DataSourceUpdateMode.OnValidation);
			mDrawOrderControl.ShowDrawOrder(mOverlay);
		}

		public void HideProperties()
		{
			mName.DataBindings.Clear();
			mDrawOrderControl.HideDrawOrder();
			mOverlay = null;
		}
	}
}
