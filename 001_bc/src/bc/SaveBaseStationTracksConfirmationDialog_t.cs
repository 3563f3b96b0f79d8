/*
 * A don't-show-again dialog for saving base-station contacts, shown while its user setting is on;
 * saving records both the inverted checkbox and the answer.
 */
namespace bc
{
	internal class SaveBaseStationTracksConfirmationDialog_t : DontShowThisMessageAgainDialog_t
	{
		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog;
		}

		protected override void SaveSettings()
		{
			bool lShowMessageBox = !DoNotShowAgain;
			Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog = lShowMessageBox;

			// Any answer other than Yes turns saving contacts off.
			bool lSaveTracks = (DialogResult == System.Windows.Forms.DialogResult.Yes);
			Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts = lSaveTracks;
		}
	}
}
