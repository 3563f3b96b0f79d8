/*
 * Holds a device name and a display id as a combo box item; ToString returns only the name, so the
 * list shows the name while DisplayId carries the id to whoever reads the selected item.
 */
using System;

namespace bh
{
    /// <summary>
    /// This is the combo box tag for the DeviceInfoCombo_t control
    /// </summary>
    class DeviceInfoTag_t
    {
        private string mDeviceName;
        private string mDisplayId;

        public DeviceInfoTag_t(String aDeviceName, String aDisplayId)
        {
            mDeviceName = aDeviceName;
            mDisplayId = aDisplayId;
        }

        public string DeviceName
        {
            get
            {
                return mDeviceName;
            }
        }

        public string DisplayId
        {
            get
            {
                return mDisplayId;
            }
        }

        public override string ToString()
        {
            return mDeviceName;
        }

    } // DeviceInfoTag_t
} // bh
