/*
 * Builds a Predicate<Device_t> matching devices that have a unit id equal to one copied from the
 * given pointer at construction; devices without a unit id never match.
 */
using System;
using bc;

namespace bl
{
	class DeviceUnitIdsMatchPredicate_t
	{
		public uint mDeviceUnitId;

		public unsafe DeviceUnitIdsMatchPredicate_t(uint* aDeviceUnitId)
		{
			this.mDeviceUnitId = *aDeviceUnitId;
		}

		public bool Match(Device_t aDevice)
		{
			if (aDevice.HasUnitId) {
				return aDevice.UnitId() == this.mDeviceUnitId;
			}
			return false;
		}

		public unsafe static Predicate<Device_t> Create(uint* aDeviceUnitId)
		{
			return new Predicate<Device_t>(new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId).Match);
		}
	}
}
