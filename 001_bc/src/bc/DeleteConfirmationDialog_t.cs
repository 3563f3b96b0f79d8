using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Asks before selected data (eData) or a folder with its data (eFolder) is deleted. The
	/// check box turns the question off for that mode; the warnings about BirdsEye (jnx) overlays
	/// and device (sonar) data still bring it up.
	/// </summary>
	internal class DeleteConfirmationDialog_t : DontShowThisMessageAgainDialog_t
	{
		public enum Mode_t
		{
			eData,
			eFolder
		}

		public DeleteConfirmationDialog_t(Form aOwner, bool aShowJnxWarning, bool aShowSonarWarning, Mode_t aMode) : base(aOwner)
		{
			mMode = aMode;
			DisplayMode(System.Drawing.SystemIcons.Question, MessageBoxButtons.OKCancel);
			Text = Module1.GetResourceManager().GetString(aMode == Mode_t.eFolder ? "Delete Folder" : "Delete");
			string vMessage = Module1.GetResourceManager().GetString(aMode == Mode_t.eFolder ? "Delete the selected folder and everything in it?" : "Delete the selected data?");
			if (aShowJnxWarning)
			{
				vMessage += "\n\n" + Module1.GetResourceManager().GetString("Selected JNX overlays will be deleted from this computer.");
			}
			if (aShowSonarWarning)
			{
				vMessage += "\n\n" + Module1.GetResourceManager().GetString("Selected sonar data will be deleted from the device.");
			}
			mMessageLabel.Text = vMessage;
		}

		public static bool ShouldDisplay(Mode_t aMode)
		{
			ApplicationOptions_t vOptions = Module1.GetUserSettings().ApplicationOptions;
			return aMode == Mode_t.eFolder ? vOptions.ShowDeleteFolderConfirmation : vOptions.ShowDeleteUserDataConfirmation;
		}

		/// <summary>
		/// Each setting holds the inverse of DoNotShowAgain, so ticking the box turns the question off.
		/// </summary>
		protected override void SaveSettings()
		{
			if (mMode == Mode_t.eFolder)
			{
				Module1.GetUserSettings().ApplicationOptions.ShowDeleteFolderConfirmation = !DoNotShowAgain;
			}
			else
			{
				Module1.GetUserSettings().ApplicationOptions.ShowDeleteUserDataConfirmation = !DoNotShowAgain;
			}
		}

		private readonly Mode_t mMode;
	}
}
