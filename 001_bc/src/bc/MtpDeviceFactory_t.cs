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
        /// A unit with a user data folder becomes a data device: one that syncs user data when it
        /// says so and its device description was read, else one with plain transfers.
        /// </summary>
        private unsafe void AddDataDevices( NativeInterop.MtpRemovableMediaRef aPhysicalDevice, Boolean isInvalidDevice, String aParentDeviceId )
        {
            if ( !Module1.HasUserDataFolder( (gdx.RemovableMedia_t*)aPhysicalDevice.Get() ) )
                return;
            if ( !isInvalidDevice && Module1.MtpSupportsUserDataSync( aPhysicalDevice.Get() ) )
                mDevices.Add( new DorlerenMtpDeviceSync_t( aPhysicalDevice, aParentDeviceId ) );
            else
                mDevices.Add( new DorlerenMtpDeviceNonsync_t( aPhysicalDevice, aParentDeviceId ) );
        }

        /// <summary>
        /// A unit holding map files also becomes a map device.
        /// </summary>
        private unsafe void AddMapDevices( NativeInterop.MtpRemovableMediaRef aPhysicalDevice, Boolean isInvalidDevice, String aParentDeviceId )
        {
            if ( Module1.HasMapFiles( (gdx.RemovableMedia_t*)aPhysicalDevice.Get() ) )
                mDevices.Add( new DorlerenMtpDeviceMap_t( aPhysicalDevice, aParentDeviceId ) );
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
