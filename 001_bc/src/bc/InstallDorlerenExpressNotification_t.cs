/*
 * Backs a notification that is gated by a user option. Learn More opens the install dialog modally
 * over the main window and raises Closing once the dialog returns. Don't Show Me Again clears the
 * option and raises Closing straight away.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	class InstallDorlerenExpressNotification_t : Notification_t
	{
		private ToolStripMenuItem mDontShowMeAgain;
		private ToolStripMenuItem mLearnMore;

		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowInstallDorlerenExpressNotification;
		}

		private void DisposeResources()
		{
		}

		private void HandleLearnMoreClick(Object sender,
			EventArgs e)
		{
			InstallDorlerenExpressDialog_t installDorlerenExpressDialog = new InstallDorlerenExpressDialog_t(Module1.GetApplication().MainWindowHandle);

			try
			{
				installDorlerenExpressDialog.ShowDialog();
				raise_Closing(this, EventArgs.Empty);
			}
			finally
			{
				// The dialog is disposed even if ShowDialog or the Closing event throws.
				installDorlerenExpressDialog.Dispose();
			}
		}

		private void HandleDontShowMeAgainClick(Object sender,
				EventArgs e)
		{
			Module1.GetUserSettings().ApplicationOptions.ShowInstallDorlerenExpressNotification = false;
			raise_Closing(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					DisposeResources();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
