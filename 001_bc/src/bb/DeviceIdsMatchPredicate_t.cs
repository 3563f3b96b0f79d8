/*
 * Builds a Predicate that finds a device by its id, for searches such as List.Find. The id is
 * captured at creation, and the comparison ignores case under the current culture.
 */
using System;

namespace bb
{
    internal class DeviceIdsMatchPredicate_t
    {
        public string mDeviceId;

        public DeviceIdsMatchPredicate_t(string aDeviceId)
        {
            mDeviceId = aDeviceId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            // Throws if aDevice or its DeviceId is null; a null mDeviceId just yields false.
            bool a = aDevice.DeviceId.Equals(mDeviceId, System.StringComparison.CurrentCultureIgnoreCase);
            return a;
        }

        public static Predicate<bc.Device_t> Create(string aDeviceId)
        {
            Predicate<bc.Device_t> a = new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
            return a;
        }
    }
}
