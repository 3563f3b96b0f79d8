/*
 * Shows a "don't show again" warning before data is downloaded again. ShouldDisplay is static and
 * reads the stored flag without a dialog instance, and SaveSettings writes the inverse of the
 * checkbox back to the same option.
 */
namespace bc
{
    internal class DownloadAgainWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        /// <summary>
        /// Warns that the data is downloaded again; OK goes ahead, Cancel stops the download.
        /// </summary>
        public DownloadAgainWarningDialog_t(System.Windows.Forms.Form aOwner) : base(aOwner)
        {
            // DisplayMode sets the icon and buttons first, and then the title and message are
            // filled from localized resources.
            DisplayMode(System.Drawing.SystemIcons.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel);
            Text = Module1.GetResourceManager().GetString("Download Again");
            mMessageLabel.Text = Module1.GetResourceManager().GetString("Download again warning message");
        }

        //==============================================================================
        static public bool ShouldDisplay()
        {
            return Module1.GetUserSettings().ApplicationOptions.ShowDownloadAgainWarningConfirmation;
        }

        //==============================================================================
        protected override void SaveSettings()
        {
            // If DoNotShowAgain is checked, tShowDialog is 0, the option is stored as false, and
            // ShouldDisplay returns false afterwards.
            byte tShowDialog = (byte)(DoNotShowAgain ? 0 : 1);
            Module1.GetUserSettings().ApplicationOptions.
                                        ShowDownloadAgainWarningConfirmation = 
                                                            1 == tShowDialog ? true : false;
        }
    }
}
