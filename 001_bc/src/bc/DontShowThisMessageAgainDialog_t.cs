using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// A message box with a "Do not show this message again" check box. The derived dialog sets
	/// the text of mMessageLabel (the message box's Label), picks icon and buttons with
	/// DisplayMode, and stores the choice
	/// in its own setting in SaveSettings, which runs when the dialog is closed with an answer
	/// other than Cancel.
	/// </summary>
	internal abstract class DontShowThisMessageAgainDialog_t : MessageBox_t
	{
		protected Label mMessageLabel;
		protected CheckBox mDoNotShow;

		protected DontShowThisMessageAgainDialog_t()
		{
			InitializeComponent();
		}

		protected DontShowThisMessageAgainDialog_t(Form aOwner) : base(aOwner)
		{
			InitializeComponent();
		}

		/// <summary>
		/// The check box stands in the message box's custom place, under the message.
		/// </summary>
		private void InitializeComponent()
		{
			mMessageLabel = Label;
			mDoNotShow = new CheckBox();
			mDoNotShow.AutoSize = true;
			mDoNotShow.Name = "mDoNotShow";
			mDoNotShow.Text = Module1.GetResourceManager().GetString("Do not show this message again");
			SwapInCustomElement(mDoNotShow);
		}

		public bool DoNotShowAgain
		{
			get { return mDoNotShow.Checked; }
		}

		protected abstract void SaveSettings();

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult != DialogResult.Cancel && DialogResult != DialogResult.None)
			{
				SaveSettings();
			}
			base.OnFormClosed(e);
		}
	}
}
