/*
 * Pairs a device name with a display group GUID. ToString returns only the name, so a control that
 * shows items by ToString lists the device by name, and the GUID can be read back from the chosen
 * item.
 */
using System;
using System.Windows.Forms;

namespace at
{
    class DeviceInfoTag_t
    {
        private string mDeviceName;
        private Guid mDisplayGroupGuid;

        public DeviceInfoTag_t(string aDeviceName, Guid aDisplayGroupId)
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

        /// <summary>
        /// The GUID is left out of the display text, so two devices with the same name look alike.
        /// </summary>
        public override string ToString()
        {
            return mDeviceName;
        }

    }
}
