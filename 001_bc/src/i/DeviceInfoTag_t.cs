/*
 * A combo box item that pairs a device name with its display group id. ToString returns the name,
 * so the combo box shows the device name as the item's text.
 */
using System;

namespace i
{

  internal class DeviceInfoTag_t
  {
    public DeviceInfoTag_t( string aDeviceName, Guid aDisplayGroupId )
    {
      mDeviceName = aDeviceName;
      mDisplayGroupGuid = aDisplayGroupId;
    }

    public string DeviceName
    {
      get
      {
        return mDeviceName;
      }
    }

    public Guid DisplayGroupGuid
    {
      get
      {
        return mDisplayGroupGuid;
      }
    }

    public override string ToString()
    {
      return mDeviceName;
    }

    private string mDeviceName;
    private Guid mDisplayGroupGuid;
  }

}
