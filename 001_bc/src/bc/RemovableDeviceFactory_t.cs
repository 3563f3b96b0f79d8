/*
 * Turns one physical removable medium into device entries. DiscoverAllDevices adds a data device
 * when the medium has a user data folder and a map device when it has map files, so one medium
 * yields zero, one or two entries. Entries pile up in one list across calls, which is never
 * cleared here, and Devices returns that same list.
 */
using bc;

namespace bc {
    using bc;

    internal partial class RemovableDeviceFactory_t {
        // Fields
        private System.Collections.Generic.List<Device_t> mDevices = new System.Collections.Generic.List<Device_t>();

        // Methods
        public RemovableDeviceFactory_t() {
        }
        
        public void DiscoverAllDevices(NativeInterop.RemovableMediaHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId) {
            // The data device is added before the map device, so for a medium with both, the data
            // entry comes first in the list.
            this.AddDataDevices(aPhysicalDevice, aInvalidDorlerenDeviceXML, aParentDeviceId);
            this.AddMapDevices(aPhysicalDevice, aInvalidDorlerenDeviceXML, aParentDeviceId);
        }
        
        /// <summary>
        /// Media that can take user data become a data device.
        /// </summary>
        private unsafe void AddDataDevices(NativeInterop.RemovableMediaHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId) {
            if (Module1.HasUserDataFolder(aPhysicalDevice.Get())) {
                this.mDevices.Add(new RemovableMedia_t(aPhysicalDevice, aInvalidDorlerenDeviceXML, aParentDeviceId));
            }
        }

        /// <summary>
        /// Media holding maps become a map device.
        /// </summary>
        private unsafe void AddMapDevices(NativeInterop.RemovableMediaHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId) {
            if (Module1.HasMapFiles(aPhysicalDevice.Get())) {
                RemovableMediaMap_t map = new RemovableMediaMap_t();
                map.ParentDeviceId = aParentDeviceId;
                this.mDevices.Add(map);
            }
        }

        public System.Collections.Generic.List<Device_t> Devices() {
            return this.mDevices;
        }
    }
}
