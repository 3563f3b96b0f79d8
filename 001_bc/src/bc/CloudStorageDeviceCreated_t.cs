/*
 * Declares an unsafe callback that receives a native int handle pointer for a created device.
 */
namespace bc
{
	internal unsafe delegate void CloudStorageDeviceCreated_t(App.Core.NativeIntHandle *aDevice);
}
