/*
 * Holds a device name and display id, both fixed at construction and exposed read-only.
 */
using ClrWrapper;

namespace ak
{
	class DeviceInfoTag_t
	{
		string mDeviceName;
		string mDisplayId;

		public DeviceInfoTag_t(string aDeviceName, string aDisplayId)
		{
			mDeviceName = aDeviceName;
			mDisplayId = aDisplayId;
		}

		public string DeviceName
		{
			get {
				return(mDeviceName);
			}
		}

		public string DisplayId
		{
			get {
				return(mDisplayId);
			}
		}

		/// <summary>
		/// Formatting the object yields only the device name, so a list control showing it displays
		/// the name, never the id.
		/// </summary>
		public override string ToString()
		{
			return(mDeviceName);
		}
	}
}
