/*
 * Shows a one-button warning with a header and message supplied by the caller. Its "don't show
 * again" choice is stored in ShowDriverVersionWarningDialog.
 */
using System.Windows.Forms;

namespace bc
{
    //==================================================================================
    internal class DriverVersionWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        //==============================================================================
        public DriverVersionWarningDialog_t(Form aOwner, 
                                                    string aHeader,
                                                    string aMessage) 
        :
        base(aOwner)
        {
        // If setup throws, the base dialog is disposed before the exception is rethrown.
        try
            {
            DisplayMode(System.Drawing.SystemIcons.Warning, 
                        MessageBoxButtons.OK);
            Text = aHeader;
            Label.Text = aMessage;
            }
        catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// This is an instance method, unlike DownloadAgainWarningDialog_t.ShouldDisplay, so a
        /// dialog must exist before the flag can be checked.
        /// </summary>
        public bool ShouldDisplay()
        {
            return Module1.GetUserSettings().ApplicationOptions.ShowDriverVersionWarningDialog;
        }

        //==============================================================================
        protected override void
        SaveSettings()
        {
            // When DoNotShowAgain is checked, the value is 0 and the option is saved as false.
            byte tShowDialog = (byte)(DoNotShowAgain ? 0 : 1);
            Module1.GetUserSettings().ApplicationOptions.
                                        ShowDriverVersionWarningDialog = (1 == tShowDialog);
        }
    }
}
