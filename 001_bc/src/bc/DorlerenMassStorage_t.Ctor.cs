namespace bc
{
    internal abstract partial class DorlerenMassStorage_t
    {
        private string mVolumePrefix;

        /// <summary>
        /// A unit on the drive found: its identity (name, drive, unique id, unit id, software
        /// version, part number) and device file come from the unit (no geocache visit log yet), it stands for
        /// its drive and takes data, and it is listed under the device it was found on.
        /// </summary>
        protected unsafe DorlerenMassStorage_t(NativeInterop.MassStorageHandle aPhysicalDevice, string aParentDeviceId)
        {
            gdx.DorlerenMassStorage_t* unit = aPhysicalDevice.Get();
            this.mPhysicalDevice.Set((gdx.Device_t*)unit);
            string name;
            Module1.GetMassStorageIdentity(unit, out name, out this.mVolumePrefix, out this.mUnitId, out this.mSoftwareVersion, out this.mPartNumber);
            this.DeviceName = name;
            this.SetName(name);
            this.DeviceId = this.mVolumePrefix;
            this.UniqueDeviceId = Module1.GetMassStorageUniqueDeviceId(unit);
            this.IconType = IconType_t.eMassStorage;
            this.mCanReceiveData = true;
            this.mDeviceFile = new NativeInterop.DeviceFileHandle(Module1.GetMassStorageDeviceFile(unit));
            this.mGeocacheVisitsPath = new NativeInterop.GeocacheVisitLog(null);
            this.ParentDeviceId = aParentDeviceId;
        }

        /// <summary>
        /// The kinds of unit that no factory makes yet stand for no unit.
        /// </summary>
        protected DorlerenMassStorage_t() : this(new NativeInterop.MassStorageHandle(), null)
        {
        }

        public override bool HasVolumePrefix
        {
            get { return true; }
        }

        public override string VolumePrefix
        {
            get { return this.mVolumePrefix; }
        }

        /// <summary>
        /// A unit found is read at once: its transfer is made and its user data received.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.ReceiveData();
        }
    }
}
