namespace bc
{
	partial class DorlerenMassStorageNonsync_t
	{
		/// <summary>
		/// A unit with plain file transfers, starting with empty transfer handles and buffers and
		/// no GPX receive locations.
		/// </summary>
		public DorlerenMassStorageNonsync_t(NativeInterop.MassStorageHandle aPhysicalDevice, string aParentDeviceId)
			: base(aPhysicalDevice, aParentDeviceId)
		{
			mDeviceObserver = new NativeInterop.DeviceObserver();
			mTransferAlgorithm = new NativeInterop.SyncTransferHandle();
			mReceivingUserData = new NativeInterop.UserDataBuffer();
			mSendingUserData = new NativeInterop.UserDataBuffer();
			mGpxReceiveLocations = new System.Collections.Generic.List<string>();
		}
	}
}
