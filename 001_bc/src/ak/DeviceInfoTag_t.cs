/*
 * Immutable pairing of a device name and a display group Guid, both set at construction; ToString
 * returns only the name.
 */
#region

using System;

#endregion

namespace ak;

internal class DeviceInfoTag_t
{
	private string mDeviceName;

	private Guid mDisplayGroupGuid;

	public string DeviceName => mDeviceName;

	public Guid DisplayGroupGuid => mDisplayGroupGuid;

	public DeviceInfoTag_t(string aDeviceName, Guid aDisplayGroupId)
	{
		mDeviceName = aDeviceName;
		mDisplayGroupGuid = aDisplayGroupId;
	}

	public override string ToString()
	{
		return mDeviceName;
	}
}
