using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal partial class PrintSetupForm_t
	{
		/// <summary>Opens at three quarters of the owner's screen, centred on it.</summary>
		private void AdjustFormSize()
		{
			Rectangle vArea = Screen.FromControl(Owner != null ? (Control)Owner : this).WorkingArea;
			Size = new Size(vArea.Width * 3 / 4, vArea.Height * 3 / 4);
			Location = new Point(vArea.Left + (vArea.Width - Width) / 2, vArea.Top + (vArea.Height - Height) / 2);
		}

		/// <summary>Leaves the controller's events and lets go of the hand tool.</summary>
		private void ReleaseManagedResources()
		{
			mController.PageLayoutChanged -= HandlePageLayoutChanged;
			mController.MapController.MapChanged -= HandleMapChanged;
			mController.MapController.MinimapChanged -= HandleMinimapChanged;
			if (mHandTool != null)
			{
				mHandTool.ControlPanned -= HandlePanning;
				mHandTool.Dispose();
			}
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
