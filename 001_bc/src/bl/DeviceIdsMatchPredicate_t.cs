/*
 * Builds a Predicate<Device_t> that matches devices whose id equals a captured id, ignoring case
 * under the current culture.
 */
using System;
using bc;

namespace bl
{
	class DeviceIdsMatchPredicate_t
	{
		public string mDeviceId;

		public DeviceIdsMatchPredicate_t(string aDeviceId)
		{
			this.mDeviceId = aDeviceId;
		}

		public bool Match(Device_t aDevice)
		{
			return aDevice.DeviceId.Equals(this.mDeviceId, StringComparison.CurrentCultureIgnoreCase);
		}

		public static Predicate<Device_t> Create(string aDeviceId)
		{
			return new Predicate<Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
		}
	}
}
