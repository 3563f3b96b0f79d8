/*
 * Builds a Predicate that matches devices by unit id. The id is copied from the pointer when
 * Create runs, so later changes there don't affect the match. A device without a unit id never
 * matches.
 */
namespace cn
{
    using bc;
    using cn;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal class DeviceUnitIdsMatchPredicate_t
    {
        public uint mDeviceUnitId;

        public static unsafe Predicate<Device_t> Create(uint* aDeviceUnitId)
        {
            var p = new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId);
            return p.Match;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Match(Device_t aDevice)
        {
            return aDevice.HasUnitId ? aDevice.UnitId() == this.mDeviceUnitId : false;
        }

        public unsafe DeviceUnitIdsMatchPredicate_t(uint* aDeviceUnitId)
        {
            this.mDeviceUnitId = *(uint*)(aDeviceUnitId);
        }
    }
}
