/*
 * A notification offering to create bird's-eye imagery for a device. ShouldDisplay gates whether
 * it appears. Its two menu handlers either hand the device to the user data editor or switch the
 * notice off, and either way close the notification.
 */
using System;
using System.Windows.Forms;

using NativeInterop;

namespace bc
{
  class BirdsEyeAvailableNotification_t : Notification_t
  {
    #region Public Members

    public static bool ShouldDisplay()
    {
      // This is true only while the user option is on and the bird's-eye download dialog is not
      // already open, so the notice is not shown on top of an open dialog.
      return(Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog && !Module1.GetBirdsEyeImageryDialogViewer().DialogIsOpen());
    }

    #endregion


    #region Construction, Destruction

    private void DeleteLocal()
    {
      mDevice = null;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      // Only an explicit dispose drops the device reference. The finally block makes the base
      // disposal run even if that step throws.
      if(aDisposing)
      {
        try
        {
          this.DeleteLocal();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }

    #endregion


    #region Private Members

    private void HandleLaunchWizardClick(object sender, EventArgs e)
    {
      Module1.GetUserDataEditor().CreateBirdsEyeImagery(mDevice);
      raise_Closing(this, EventArgs.Empty);
    }

    private void HandleDontShowMeAgainClick(object sender, EventArgs e)
    {
      // Turning the option off makes ShouldDisplay return false from then on.
      Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog = false;
      raise_Closing(this, EventArgs.Empty);
    }

    #endregion


    #region Private Data
    
    private DataDevice_t mDevice;
    private System.Windows.Forms.ToolStripMenuItem mLaunchWizard;
    private ToolStripMenuItem mDontShowMeAgain;

    #endregion
  }
}
