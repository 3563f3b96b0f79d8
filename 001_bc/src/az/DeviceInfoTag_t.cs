/*
 * Pairs a device name with a display group Guid, both set at construction and then read-only;
 * ToString returns the device name.
 */
using System;


namespace az
{
	internal class DeviceInfoTag_t
	{
		string mDeviceName;
		Guid mDisplayGroupGuid;

		public DeviceInfoTag_t(string aDeviceName, Guid aDisplayGroupId)
		{
			mDeviceName = aDeviceName;
			mDisplayGroupGuid = aDisplayGroupId;
		}
		
        public override string ToString()
        {
            return mDeviceName;
        }

		public string DeviceName { get {
			return mDeviceName;
		}}

		public Guid DisplayGroupGuid { get {
			return mDisplayGroupGuid;
		}}
	}
}
