using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    class PreferInstalledMapDialog_t : DontShowThisMessageAgainDialog_t
    {
        /// <summary>
        /// Asks whether the installed map should be preferred over aProductName; Yes or No
        /// answers, and the check box turns the question off.
        /// </summary>
        public PreferInstalledMapDialog_t(Form aOwner, string aProductName) : base(aOwner)
        {
            DisplayMode(System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo);
            this.Text = Module1.GetResourceManager().GetString("Prefer Installed Map");
            mMessageLabel.Text = string.Format(Module1.GetResourceManager().GetString("Use the installed map instead of {0}?"), aProductName);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool ShouldDisplay()
        {
            // Shown only while the installed map is not preferred and the user has not turned this
            // dialog off.
            return  ((Module1.GetUserSettings().ApplicationOptions.PreferInstalledMap == false) &&
                     (Module1.GetUserSettings().ApplicationOptions.ShowPreferInstalledMapDialog == true));
        }

        protected override void SaveSettings()
        {
            // Ticking the option stores false, and ShouldDisplay returns false from then on.
            Module1.GetUserSettings().ApplicationOptions.ShowPreferInstalledMapDialog = (DoNotShowAgain == false);
        }
    }
}
