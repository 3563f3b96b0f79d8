// Members of the map products strip that the decompile lost.
using System;
using System.Windows.Forms;

namespace bc
{
	partial class MapProductsToolBar_t
	{
		/// <summary>
		/// The strip holds the one drop-down of installed map products.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			mToolStripDropDown.Name = "mToolStripDropDown";
			mToolStripDropDown.AutoSize = false;
			mToolStripDropDown.Size = new System.Drawing.Size(174, 25);
			GripStyle = ToolStripGripStyle.Hidden;
			Items.Add(mToolStripDropDown);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Stops following the product events the constructor subscribed to.
		/// </summary>
		private void zsp()
		{
			Module1.GetMapDisplayCollection().SelectedMapProductChanged -= new EventHandler(HandleSelectedMapProductChanged);
			Module1.GetMapDisplayCollection().InstalledProductsChanged -= new EventHandler(HandleInstalledProductsChanged);
		}
	}
}
