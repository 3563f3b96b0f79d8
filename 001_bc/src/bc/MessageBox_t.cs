using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The program's own message box: an icon beside the message Label, an optional custom
	/// element under the message (a check box, a list to choose from), and a row of buttons. A
	/// derived dialog sets the text, picks icon and buttons with DisplayMode and puts its own
	/// control in with SwapInCustomElement.
	/// </summary>
	internal class MessageBox_t : BaseAppForm_t
	{
		private Label mMessageLabel;
		private PictureBox mIcon;
		private FlowLayoutPanel mButtonPanel;
		private TableLayoutPanel mMainTable;
		private Control mCustomElement;

		public MessageBox_t()
		{
			InitializeComponent();
			DisplayMode(SystemIcons.Information, MessageBoxButtons.OK);
		}

		public MessageBox_t(Form aOwner) : base(aOwner)
		{
			InitializeComponent();
			DisplayMode(SystemIcons.Information, MessageBoxButtons.OK);
		}

		public Label Label
		{
			get { return mMessageLabel; }
		}

		/// <summary>
		/// Puts aElement under the message, in place of the element put there before.
		/// </summary>
		protected void SwapInCustomElement(Control aElement)
		{
			if (mCustomElement != null)
			{
				mMainTable.Controls.Remove(mCustomElement);
			}
			mCustomElement = aElement;
			mMainTable.Controls.Add(aElement, 1, 1);
		}

		/// <summary>
		/// Shows aIcon beside the message and replaces the buttons with the set aButtons names;
		/// the first button is the default one.
		/// </summary>
		protected void DisplayMode(Icon aIcon, MessageBoxButtons aButtons)
		{
			mIcon.Image = aIcon.ToBitmap();
			mButtonPanel.Controls.Clear();
			AcceptButton = null;
			CancelButton = null;
			switch (aButtons)
			{
				case MessageBoxButtons.OKCancel:
					AddButton("OK", DialogResult.OK);
					AddButton("Cancel", DialogResult.Cancel);
					break;
				case MessageBoxButtons.YesNo:
					AddButton("Yes", DialogResult.Yes);
					AddButton("No", DialogResult.No);
					break;
				case MessageBoxButtons.YesNoCancel:
					AddButton("Yes", DialogResult.Yes);
					AddButton("No", DialogResult.No);
					AddButton("Cancel", DialogResult.Cancel);
					break;
				case MessageBoxButtons.RetryCancel:
					AddButton("Retry", DialogResult.Retry);
					AddButton("Cancel", DialogResult.Cancel);
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					AddButton("Abort", DialogResult.Abort);
					AddButton("Retry", DialogResult.Retry);
					AddButton("Ignore", DialogResult.Ignore);
					break;
				default:
					AddButton("OK", DialogResult.OK);
					break;
			}
		}

		private void AddButton(string aText, DialogResult aResult)
		{
			Button vButton = new Button();
			vButton.Text = Module1.GetResourceManager().GetString(aText);
			vButton.DialogResult = aResult;
			vButton.AutoSize = true;
			mButtonPanel.Controls.Add(vButton);
			if (AcceptButton == null)
			{
				AcceptButton = vButton;
			}
			if (aResult == DialogResult.Cancel || aResult == DialogResult.No)
			{
				CancelButton = vButton;
			}
		}

		private void InitializeComponent()
		{
			mMainTable = new TableLayoutPanel();
			mIcon = new PictureBox();
			mMessageLabel = new Label();
			mButtonPanel = new FlowLayoutPanel();
			SuspendLayout();
			mMainTable.ColumnCount = 2;
			mMainTable.RowCount = 3;
			mMainTable.Dock = DockStyle.Fill;
			mMainTable.AutoSize = true;
			mMainTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			mMainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			mIcon.SizeMode = PictureBoxSizeMode.AutoSize;
			mIcon.Margin = new Padding(12);
			mMessageLabel.AutoSize = true;
			mMessageLabel.MaximumSize = new Size(400, 0);
			mMessageLabel.Margin = new Padding(3, 12, 12, 12);
			mMessageLabel.Name = "mMessageLabel";
			mButtonPanel.AutoSize = true;
			mButtonPanel.FlowDirection = FlowDirection.RightToLeft;
			mButtonPanel.Dock = DockStyle.Fill;
			mMainTable.Controls.Add(mIcon, 0, 0);
			mMainTable.Controls.Add(mMessageLabel, 1, 0);
			mMainTable.Controls.Add(mButtonPanel, 0, 2);
			mMainTable.SetColumnSpan(mButtonPanel, 2);
			Controls.Add(mMainTable);
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
