using System;
using System.Windows.Forms;

namespace bc
{
	partial class InstallDorlerenExpressDialog_t
	{
		public InstallDorlerenExpressDialog_t(Form aOwner) : base(aOwner)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Starts the install of the desktop map installer that the notification offers, then
		/// closes the dialog.
		/// </summary>
		private void HandleInstallClick(object sender, EventArgs e)
		{
			Module1.InstallDorlerenExpress();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
