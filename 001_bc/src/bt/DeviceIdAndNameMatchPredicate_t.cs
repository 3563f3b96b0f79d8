/*
 * Builds a Predicate over devices that matches a device only when both its DeviceId and its Name
 * equal the stored strings, ignoring case under the current culture.
 */
using System;

namespace bt
{
    class DeviceIdAndNameMatchPredicate_t
    {
        public string mDeviceId;
        public string mDisplayName;

        public DeviceIdAndNameMatchPredicate_t(string aDeviceId, string aDisplayName)
        {
            mDeviceId = aDeviceId;
            mDisplayName = aDisplayName;
        }

        public bool Match(bc.Device_t aDevice)
        {
            // A null DeviceId or Name on the device throws here, while a null stored string simply
            // fails to match.
            return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase) &&
                aDevice.Name.Equals(mDisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(string aDeviceId, string aDisplayName)
        {
            Predicate<bc.Device_t> p = new Predicate<bc.Device_t>(new DeviceIdAndNameMatchPredicate_t(aDeviceId, aDisplayName).Match);
            return p;
        }

    } // DeviceIdAndNameMatchPredicate_t
} // bt
