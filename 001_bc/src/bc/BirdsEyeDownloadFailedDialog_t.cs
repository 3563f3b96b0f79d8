/*
 * A don't-show-again dialog shown while its user setting is true; saving stores the checkbox's
 * inverse.
 */
namespace bc
{
	internal class BirdsEyeDownloadFailedDialog_t : DontShowThisMessageAgainDialog_t
	{
		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeDownloadFailedDialog;
		}

		protected override void SaveSettings()
		{
			bool lShowMessageBox = !DoNotShowAgain;
			Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeDownloadFailedDialog = lShowMessageBox;
		}
	}
}
