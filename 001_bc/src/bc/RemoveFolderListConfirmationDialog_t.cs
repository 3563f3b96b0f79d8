using bc;

namespace bc {
    internal class RemoveFolderListConfirmationDialog_t : DontShowThisMessageAgainDialog_t {
        // Fields
        private bool mIsFolder;
        
        // Methods
        protected override void SaveSettings() {
            // mIsFolder picks which setting is written. Each is stored as the inverse of
            // DoNotShowAgain, so ticking the box turns that confirmation off.
            if (this.mIsFolder) {
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveFolderConfirmation = !base.DoNotShowAgain;
            } else {
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveListConfirmation = !base.DoNotShowAgain;
            }
        }
    }
}
