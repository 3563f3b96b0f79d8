/*
 * Process-wide holder, reached through Singleton_t, for the software update manager pointer and a
 * database manager. Init must run before either is used, and calling it again replaces both.
 */
namespace bc
{
    internal class DeviceUpdateManager_t : NativeInterop.Singleton_t<DeviceUpdateManager_t>
    {
        private unsafe upd.SoftwareUpdateManager_t* mSoftwareUpdateManager;
        private DeviceUpdatesDbManager_t mDeviceUpdatesDbManager;

        public unsafe void Init(upd.SoftwareUpdateManager_t* aUpdateSoftwareManager)
        {
            mSoftwareUpdateManager = aUpdateSoftwareManager;
            mDeviceUpdatesDbManager = new DeviceUpdatesDbManager_t();
        }

        /// <summary>
        /// Private, so instances come only through Singleton_t.
        /// </summary>
        private DeviceUpdateManager_t()
        {
        }
    }
}
