using System;
using System.Collections.Generic;

namespace bc
{
    partial class MtpDeviceFactory_t
    {
        /// <summary>
        /// Data devices are added before map devices, and Devices returns them in that order.
        /// </summary>
        public MtpDeviceFactory_t( NativeInterop.MtpRemovableMediaRef aPhysicalDevice, Boolean isInvalidDevice, String aParentDeviceId )
        {
            AddDataDevices( aPhysicalDevice, isInvalidDevice, aParentDeviceId );
            this.AddMapDevices( aPhysicalDevice, isInvalidDevice, aParentDeviceId );
        }

        /// <summary>
        /// This is the live list held by the factory, not a copy.
        /// </summary>
        public List<Device_t> Devices()
        {
            return mDevices;
        }

        List<Device_t> mDevices = new List<Device_t>();
    }
}
