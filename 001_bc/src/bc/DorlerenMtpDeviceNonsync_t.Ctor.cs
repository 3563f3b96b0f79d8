namespace bc
{
	partial class DorlerenMtpDeviceNonsync_t
	{
		/// <summary>
		/// A unit with plain transfers, starting with empty transfer handles and buffers and no
		/// GPX receive locations.
		/// </summary>
		public DorlerenMtpDeviceNonsync_t(NativeInterop.MtpRemovableMediaRef aPhysicalDevice, string aParentDeviceId)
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
