/*
 * A small fixed-size dialog with a message and a Cancel button. The button's DialogResult closes a
 * dialog shown with ShowDialog and returns Cancel, and CancelButton makes Esc do the same. The
 * form sizes itself around its layout.
 */
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The dialog shown while a Yelp business's map position is looked up; Cancel stops waiting.
	/// </summary>
	internal class YelpLocatorProgressDialog_t : Form
	{
		public YelpLocatorProgressDialog_t()
		{
			Text = "Yelp";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FlowLayoutPanel vLayout = new FlowLayoutPanel();
			vLayout.FlowDirection = FlowDirection.TopDown;
			vLayout.AutoSize = true;
			Label vLabel = new Label();
			vLabel.AutoSize = true;
			vLabel.Text = "Finding the business on the map...";
			Button vCancel = new Button();
			vCancel.Text = "Cancel";
			vCancel.DialogResult = DialogResult.Cancel;
			vLayout.Controls.Add(vLabel);
			vLayout.Controls.Add(vCancel);
			Controls.Add(vLayout);
			CancelButton = vCancel;
		}
	}
}
