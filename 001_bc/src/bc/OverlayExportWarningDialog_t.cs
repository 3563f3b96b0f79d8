/*
 * A dialog whose showing and saving use the ShowExportOverlayWarningConfirmation user option:
 * ShouldDisplay returns it, and SaveSettings stores the inverse of DoNotShowAgain.
 */
namespace bc
{
    using System.Runtime.InteropServices;

    internal class OverlayExportWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShouldDisplay()
        {
            return Module1.GetUserSettings().ApplicationOptions.ShowExportOverlayWarningConfirmation;
        }

        protected override void SaveSettings()
        {
           // A ticked box gives 0, which saves false, so ShouldDisplay returns false afterwards.
           byte flag = (byte)(!DoNotShowAgain ? 1 : 0);
           Module1.GetUserSettings().ApplicationOptions.ShowExportOverlayWarningConfirmation = flag != 0;
        }
    }
}
