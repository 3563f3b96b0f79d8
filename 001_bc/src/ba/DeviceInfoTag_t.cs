/*
 * Holds a device name and display id fixed at construction; ToString returns only the name, so
 * WinForms list controls show the name while DisplayId stays readable.
 */
using System.Windows.Forms;

using bc;
using bp;
using br;
using clr;

namespace ba
{
  class DeviceInfoTag_t
  {
    private string mDeviceName;
    private string mDisplayId;

    public DeviceInfoTag_t(string aDeviceName, string aDisplayId)
    {
      mDeviceName = aDeviceName;
      mDisplayId = aDisplayId;
    }

    public string DeviceName
    {
      get { return mDeviceName; }
    }

    public string DisplayId
    {
      get { return mDisplayId; }
    }

    public override string ToString()
    {
      return mDeviceName;
    }

  }
}
