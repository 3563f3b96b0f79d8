/*
 * Builds a Predicate over devices that matches when a device's DeviceId equals the stored id,
 * ignoring case under the current culture; Create binds Match on a new instance.
 */
using System;

namespace bt
{
    class DeviceIdsMatchPredicate_t
    {
        public string mDeviceId;

        public DeviceIdsMatchPredicate_t(string aDeviceId)
        {
            mDeviceId = aDeviceId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(string aDeviceId)
        {
            Predicate<bc.Device_t> p = new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
            return p;
        }

    } // DeviceIdsMatchPredicate_t
} // bt
