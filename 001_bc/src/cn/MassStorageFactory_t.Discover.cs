namespace bc
{
    internal partial class MassStorageFactory_t
    {
        /// <summary>
        /// A unit that mounts as a drive: one with a user data folder becomes a data device with
        /// plain file transfers, listed under the device it was found on.
        /// </summary>
        public unsafe void DiscoverAllDevices(NativeInterop.MassStorageHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId)
        {
            if (Module1.HasUserDataFolder((gdx.RemovableMedia_t*)aPhysicalDevice.Get()))
            {
                mDevices.Add(new DorlerenMassStorageNonsync_t(aPhysicalDevice, aParentDeviceId));
            }
        }
    }
}
