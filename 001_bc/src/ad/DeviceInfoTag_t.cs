/*
 * Pairs a device name with the Guid of its display group, so a list entry can show the name and
 * keep the Guid for lookups. Both values are set once in the constructor and only read afterwards.
 */
using System;

namespace ad
{
    internal class DeviceInfoTag_t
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
                string ret_ = mDeviceName;
                return ret_;
            }
        }

        public Guid DisplayGroupGuid
        {
            get
            {
                Guid ret_ = mDisplayGroupGuid;
                return ret_;
            }
        }

        /// <summary>
        /// A list or combo box shows the device name as the item text.
        /// </summary>
        public override string ToString()
        {
            string ret_ = mDeviceName;
            return ret_;
        }
    }
}
