/*
 * A combo box of data devices. Fill lists devices from the device manager that the user data
 * editor says can receive a JNX, keeping one per DeviceId. It then selects the device whose name
 * matches the stored setting, or the first device. Every selection change writes the chosen name
 * back into the settings. SelectedDevice maps the selected item's display group id back to a
 * DataDevice_t through the display group manager.
 */
using System;
using System.Windows.Forms;

namespace bc
{

  internal class BirdsEyeDeviceComboBox_t : ComboBox
  {
    public BirdsEyeDeviceComboBox_t()
    {
    }

    public void SetSelectedDevice( DataDevice_t aDevice )
    {
      if ( ContainsDevice( aDevice ) == true )
      {
        // Setting SelectedIndex raises OnSelectedIndexChanged, which also stores this device's
        // name in the settings.
        SelectedIndex = DeviceIndex( aDevice );
      }
    }

    public bool ContainsDevice( DataDevice_t aDevice )
    {
      // A null device gives false without scanning, so DeviceIndex never gets null from here.
      return ( ( aDevice != null ) && ( DeviceIndex( aDevice ) != -1 ) );
    }

    public DataDevice_t SelectedDevice()
    {
      i.DeviceInfoTag_t info = ( SelectedItem as i.DeviceInfoTag_t );
      // A device whose display group no longer exists gives null. So does a group that is not a
      // DataDevice_t.
      if ( info != null && Module1.GetDisplayGroupManager().Exists( info.DisplayGroupGuid ) == true )
      {
        DataDevice_t device = ( Module1.GetDisplayGroupManager()[ info.DisplayGroupGuid ] as DataDevice_t );
        if ( device != null )
        {
          return device;
        }
      }

      return null;
    }

    public void Fill()
    {
      Items.Clear();

      {
        using ( System.Collections.Generic.List< Device_t >.Enumerator devices = Module1.GetDeviceManager().Devices.GetEnumerator() )
        {
          // Holds the DeviceIds already added. An id is recorded only when its device passes
          // CanSendJnxToDevice, so a later device with the same id can still be added if the first
          // one failed that check.
          System.Collections.Generic.List< string > deviceIds = new System.Collections.Generic.List< string >();

          while ( devices.MoveNext() )
          {
            DataDevice_t dataDevice = devices.Current as DataDevice_t;

            if ( dataDevice != null )
            {
              if ( deviceIds.Contains( dataDevice.DeviceId ) == false )
              {
                if ( Module1.GetUserDataEditor().CanSendJnxToDevice( dataDevice ) == true )
                {
                  Items.Add( new i.DeviceInfoTag_t( dataDevice.DeviceName, dataDevice.Id ) );
                  deviceIds.Add( dataDevice.DeviceId );
                }
              }
            }
          }

          deviceIds.Clear();
        }
      }

      // Stays 0 when no name matches, which selects the first device.
      int selIndex = 0;

      {
        for ( int index = 0; index < Items.Count; index++ )
        {
          i.DeviceInfoTag_t item = ( Items[ index ] as i.DeviceInfoTag_t );

          // The match is an exact, case-sensitive comparison of the device name.
          if ( Module1.GetUserSettings().ApplicationOptions.BirdsEyeDeviceSelectionDeviceName.Equals( item.DeviceName ) == true )
          {
            selIndex = index;
            break;
          }
        }
      }

      // An empty list leaves nothing selected.
      if ( Items.Count > 0 && selIndex < Items.Count )
      {
        // This raises OnSelectedIndexChanged, so when no name matched, the first device's name
        // becomes the stored setting.
        SelectedIndex = selIndex;
      }

      return;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool A_0)
    {
      if(A_0)
      {
        try
        {
          // Items are cleared before the base dispose. base.Dispose(true) sits in finally, so it
          // still runs if clearing throws.
          Items.Clear();
        }
        finally
        {
          base.Dispose( true );
        }

        return;
      }

      base.Dispose( false );
    }

    protected override void OnSelectedIndexChanged( EventArgs e )
    {
      i.DeviceInfoTag_t info = ( SelectedItem as i.DeviceInfoTag_t );
      if ( info != null )
      {
        Module1.GetUserSettings().ApplicationOptions.BirdsEyeDeviceSelectionDeviceName = info.DeviceName;
      }
    }

    /// <summary>
    /// A linear scan that returns the first item whose display group id equals the device's Id, or
    /// -1. aDevice must not be null.
    /// </summary>
    private int DeviceIndex( DataDevice_t aDevice )
    {
      for ( int index = 0; index < Items.Count; index++ )
      {
        i.DeviceInfoTag_t info = ( Items[ index ] as i.DeviceInfoTag_t );
        if ( info != null )
        {
          if ( info.DisplayGroupGuid == aDevice.Id )
          {
            return index;
          }
        }
      }

      return -1;
    }
  }
}
