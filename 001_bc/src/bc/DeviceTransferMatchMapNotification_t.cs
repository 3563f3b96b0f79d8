/*
 * Notification with two menu actions: one opens the device transfer settings panel for a stored
 * unit id, the other turns this notification off for good, and each then raises Closing.
 * ShouldDisplay reads the same option that the second action clears, so after a dismissal it
 * returns false.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
  internal class DeviceTransferMatchMapNotification_t : Notification_t
  {

    // variable affecting the outcome of ToolStripMenuItem mChangeSettingsButton
    private int mUnitId;

    private ToolStripMenuItem mChangeSettingsButton;
    private ToolStripMenuItem mDontShowMeAgain;

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ShouldDisplay()
    {
      return UserSettings_t.Instance.ApplicationOptions.ShowRouteMatchDeviceMapNotification;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {

      // The finally block makes the base class dispose even if ReleaseManaged throws.
      if (disposing)
      {
        try {
          ReleaseManaged();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);


    }
    private void ReleaseManaged()
    {

    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Handles the change settings button click.
    /// </summary>
    /// <remarks>None</remarks>
    private void HandleChangeSettingsClick(object sender, EventArgs e)
    {
      // The int is converted to uint before it is wrapped as a nullable, so the panel always
      // receives a value; for example, 7 becomes 7u.
      uint? unitId = (uint) mUnitId;
      UserSettings_t.Instance.ShowDeviceTransferPanel(unitId);

      raise_Closing(this, EventArgs.Empty);
    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Handles the disable notification button click.
    /// </summary>
    /// <remarks>None</remarks>
    private void HandleDontShowMeAgainClick(object sender, EventArgs e)
    {
      UserSettings_t.Instance.ApplicationOptions.ShowRouteMatchDeviceMapNotification = false;
      raise_Closing(this, EventArgs.Empty);
    }

  }
}
