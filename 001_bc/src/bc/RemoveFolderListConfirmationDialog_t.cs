/*
 * Remove confirmation for the selected folder or list, with a do-not-show-again box. Callers check
 * ShouldDisplay first, which reads the setting for whatever kind is selected at that moment. The
 * dialog then fixes that kind at construction, and SaveSettings stores the inverse of the check
 * box into the matching setting, so ticking it turns the confirmation off.
 */
using bc;

namespace bc {
    internal class RemoveFolderListConfirmationDialog_t : DontShowThisMessageAgainDialog_t {
        // Fields
        private bool mIsFolder;

        /// <summary>
        /// Asks before the selected folder or list is removed; which of the two it is picks the
        /// message and the setting that the check box writes.
        /// </summary>
        public RemoveFolderListConfirmationDialog_t(System.Windows.Forms.Form aOwner) : base(aOwner) {
            // Captured once, so SaveSettings writes the same setting the message was chosen for,
            // even if the selection changes meanwhile.
            this.mIsFolder = IsFolderSelected();
            DisplayMode(System.Drawing.SystemIcons.Question, System.Windows.Forms.MessageBoxButtons.OKCancel);
            this.Text = Module1.GetResourceManager().GetString(this.mIsFolder ? "Remove Folder" : "Remove List");
            this.mMessageLabel.Text = Module1.GetResourceManager().GetString(this.mIsFolder ? "Remove folder confirmation message" : "Remove list confirmation message");
        }

        public static bool ShouldDisplay() {
            return IsFolderSelected() ? Module1.GetUserSettings().ApplicationOptions.ShowRemoveFolderConfirmation : Module1.GetUserSettings().ApplicationOptions.ShowRemoveListConfirmation;
        }

        private static bool IsFolderSelected() {
            return Module1.GetSelection().SelectedDisplayGroup() is ListFolderTag_t;
        }
        
        // Methods
        protected override void SaveSettings() {
            if (this.mIsFolder) {
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveFolderConfirmation = !base.DoNotShowAgain;
            } else {
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveListConfirmation = !base.DoNotShowAgain;
            }
        }
    }
}
