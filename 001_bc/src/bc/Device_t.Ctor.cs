namespace bc
{
    internal abstract partial class Device_t
    {
        /// <summary>
        /// A device starts with empty capability and unique-id handles; the Capabilities and
        /// UniqueDeviceId setters fill them.
        /// </summary>
        protected unsafe Device_t()
        {
            mCapabilities = new NativeInterop.PointerHandle(null);
            mUniqueDeviceId = new NativeInterop.UniqueDeviceIdHandle();
        }
    }
}
