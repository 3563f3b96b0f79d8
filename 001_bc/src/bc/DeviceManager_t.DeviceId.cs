using System.Collections.Generic;

namespace bc
{
  internal partial class DeviceManager_t
  {
    /// <summary>
    /// The attached devices whose device id is aDeviceId (a device and the volumes it shows share it).
    /// </summary>
    public List<Device_t> DevicesWithDeviceId(string aDeviceId) => mDevices.FindAll(aDevice => aDevice.DeviceId == aDeviceId);
  }
}
