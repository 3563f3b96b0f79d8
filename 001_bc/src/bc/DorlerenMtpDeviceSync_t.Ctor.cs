namespace bc
{
	partial class DorlerenMtpDeviceSync_t
	{
		/// <summary>
		/// A unit that syncs user data, starting with empty transfer handles and buffers.
		/// </summary>
		public DorlerenMtpDeviceSync_t(NativeInterop.MtpRemovableMediaRef aPhysicalDevice, string aParentDeviceId)
			: base(aPhysicalDevice, aParentDeviceId)
		{
			mDeviceObserver = new NativeInterop.DeviceObserver();
			mTransferAlgorithm = new NativeInterop.SyncTransferHandle();
			mReceivingUserData = new NativeInterop.UserDataBuffer();
			mSendingUserData = new NativeInterop.UserDataBuffer();
			mFilesToIgnore = new NativeInterop.NativeAutoPointer();
		}
	}
}
