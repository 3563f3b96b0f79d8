using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	partial class NotificationBar_t
	{
		/// <summary>
		/// The bar starts hidden: Display puts a notification in cell 0,0 beside the info label
		/// and close button; the close button asks the bar's listener to close it, as a
		/// notification's own close does.
		/// </summary>
		public NotificationBar_t()
		{
			mControlsLayout = new TableLayoutPanel();
			mInfoLabel = new Label();
			mCloseButton = new ImageButton_t();
			SuspendLayout();
			mControlsLayout.SuspendLayout();
			mInfoLabel.AutoSize = true;
			mInfoLabel.Anchor = AnchorStyles.Left;
			mInfoLabel.Name = "mInfoLabel";
			mCloseButton.Anchor = AnchorStyles.Right;
			mCloseButton.Size = new Size(16, 16);
			mCloseButton.Name = "mCloseButton";
			mCloseButton.Click += new System.EventHandler(HandleCloseClick);
			mControlsLayout.AutoSize = true;
			mControlsLayout.ColumnCount = 2;
			mControlsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			mControlsLayout.ColumnStyles.Add(new ColumnStyle());
			mControlsLayout.RowCount = 1;
			mControlsLayout.RowStyles.Add(new RowStyle());
			mControlsLayout.Controls.Add(mInfoLabel, 0, 0);
			mControlsLayout.Controls.Add(mCloseButton, 1, 0);
			mControlsLayout.Dock = DockStyle.Fill;
			mControlsLayout.Name = "mControlsLayout";
			AutoSize = true;
			BackColor = SystemColors.Info;
			ColumnCount = 2;
			ColumnStyles.Add(new ColumnStyle());
			ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			RowCount = 1;
			RowStyles.Add(new RowStyle());
			Controls.Add(mControlsLayout, 1, 0);
			Visible = false;
			mControlsLayout.ResumeLayout(false);
			mControlsLayout.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
