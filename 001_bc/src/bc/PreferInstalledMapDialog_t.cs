using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    class PreferInstalledMapDialog_t : DontShowThisMessageAgainDialog_t
    {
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
