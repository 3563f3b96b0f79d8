namespace bc
{
    internal class DownloadAgainWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        //==============================================================================
        static public bool ShouldDisplay()
        {
            // The setting is read on every call, so the answer follows the latest saved choice.
            return Module1.GetUserSettings().ApplicationOptions.ShowDownloadAgainWarningConfirmation;
        }

        //==============================================================================
        protected override void SaveSettings()
        {
            // Ticking "do not show again" stores false, so ShouldDisplay returns false from then
            // on.
            byte tShowDialog = (byte)(DoNotShowAgain ? 0 : 1);
            Module1.GetUserSettings().ApplicationOptions.
                                        ShowDownloadAgainWarningConfirmation = 
                                                            1 == tShowDialog ? true : false;
        }
    }
}
