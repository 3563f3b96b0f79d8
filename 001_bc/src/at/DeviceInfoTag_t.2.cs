/*
 * Pairs a device name with a display id, both set once in the constructor and then read only
 * through properties.
 */
namespace at
{
    class DeviceInfoTag_t
    {
        private string mDeviceName;
        private string mDisplayId;
        
        public DeviceInfoTag_t( string aDeviceName, string aDisplayId )
        {
            mDeviceName = aDeviceName;
            mDisplayId  = aDisplayId;
        }

        public string DeviceName
        {
            get
            {
                return( mDeviceName );
            }
        }
        
        public string DisplayId
        {
            get
            {
                return( mDisplayId );
            }
        }

        /// <summary>
        /// List and combo box controls that show items through ToString will display the device
        /// name, not the display id.
        /// </summary>
        public override string ToString()
        {
            return mDeviceName;
        }
    }
}
