/*
 * Builds a Yes/No question dialog that tells the user a feature is available for the named device,
 * with a don't-show-again checkbox. ShouldDisplay decides whether the dialog should appear, and
 * SaveSettings writes the checkbox back into the user's application options.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    class BirdsEyeAvailableDialog_t : DontShowThisMessageAgainDialog_t
    {
        public BirdsEyeAvailableDialog_t(Form aOwner, Device_t aDevice)
            : base(aOwner)
        {
            bool ok = false;
            try
            {
                DisplayMode(SystemIcons.Question, MessageBoxButtons.YesNo);
                this.Text = Module1.GetResourceManager().GetString("Information");
                mMessageLabel.Text = String.Format(Module1.GetResourceManager().GetString("BirdsEye feature is available for your device"), aDevice.ShortName);
                ok = true;
            }
            finally
            {
                if (!ok) Dispose();
            }
        }

        public static bool ShouldDisplay()
        {
            // True only when the option is on and the imagery dialog viewer reports no open
            // dialog; the ternary just returns the same bool.
            return Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog && Module1.GetBirdsEyeImageryDialogViewer().DialogIsOpen() == false ? true : false;
        }

        protected override void SaveSettings()
        {
            Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog = (!mDoNotShow.Checked);
        }

    } // BirdsEyeAvailableDialog_t
} // bc
