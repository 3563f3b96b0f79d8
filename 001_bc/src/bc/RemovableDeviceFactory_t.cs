using bc;

namespace bc {
    using bc;

    internal partial class RemovableDeviceFactory_t {
        // Fields
        private System.Collections.Generic.List<Device_t> mDevices = new System.Collections.Generic.List<Device_t>();

        // Methods
        public RemovableDeviceFactory_t() {
        }
        
        /// <summary>
        /// Data devices are always added before map devices, with the same arguments.
        /// </summary>
        public void DiscoverAllDevices(NativeInterop.RemovableMediaHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId) {
            this.AddDataDevices(aPhysicalDevice, aInvalidDorlerenDeviceXML, aParentDeviceId);
            this.AddMapDevices(aPhysicalDevice, aInvalidDorlerenDeviceXML, aParentDeviceId);
        }
        
        public System.Collections.Generic.List<Device_t> Devices() {
            // Returns the live list rather than a copy, so caller changes affect the factory.
            return this.mDevices;
        }
    }
}
