/*
 * Builds the About dialog as a fixed, non-resizable window that sizes itself to its contents. The
 * product name, version text and a single OK button are stacked in one column. Because OK is both
 * the accept and cancel button, Enter, Escape and clicking all close the dialog with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Cli.Infrastructure;

namespace bc
{
	/// <summary>
	/// The Help menu's About window: the program's name and version, closed with OK.
	/// </summary>
	internal class AboutBox_t : BaseAppForm_t
	{
		public AboutBox_t(Form aOwner) : base(aOwner)
		{
			Text = "About " + AppMetaData.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Padding = new Padding(12);

			TableLayoutPanel layout = new TableLayoutPanel();
			layout.AutoSize = true;
			// With one column, the controls stack top to bottom in the order they are added below.
			layout.ColumnCount = 1;
			Label name = new Label();
			name.AutoSize = true;
			// Derives from the form's own font, so the name keeps the dialog's typeface and size
			// and only gains bold.
			name.Font = new Font(Font, FontStyle.Bold);
			name.Text = AppMetaData.ProductName;
			Label version = new Label();
			version.AutoSize = true;
			version.Text = "Version " + AppMetaData.FormattedVersion;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Anchor = AnchorStyles.Right;
			layout.Controls.Add(name);
			layout.Controls.Add(version);
			layout.Controls.Add(ok);
			Controls.Add(layout);
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
