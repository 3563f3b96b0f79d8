using System.Collections.ObjectModel;
using RichClientExperience;
using GalaSoft.MvvmLight;

namespace DeviceInfoUI.Model {

    /// <summary>
    /// Observable device entry bound by the dialog; sizes are nullable so an unknown size shows as
    /// absent rather than zero.
    /// </summary>
    public class DeviceInfo_t : ObservableObject {
        // DeviceName property
        public const string DeviceNamePropertyName = "DeviceName";

        // SerialNumber property
        public const string SerialNumberPropertyName = "SerialNumber";

        // SoftwareVersion property
        public const string SoftwareVersionPropertyName = "SoftwareVersion";

        // FreeSpace properrty
        public const string FreeSpacePropertyName = "FreeSpace";

        // UsedSpace property
        public const string UsedSpacePropertyName = "UsedSpace";

        // TotalSpace property
        public const string TotalSpacePropertyName = "TotalSpace";

        // ImageUrl property
        public const string ImageUrlPropertyName = "ImageUrl";

        // DeviceType property
        public const string DeviceTypePropertyName = "DeviceType";

        // Manuals property
        public const string ManualsPropertyName = "Manuals";

        // The unique device identification property
        public const string UniqueDeviceIdPropertyName = "UniqueDeviceId";

        // The DeviceName value
        string mDeviceName = "";
        // The SerialNumber value
        string mSerialNumber = "";
        // The Software Version value
        string mSoftwareVersion = "";
        // Free space available on device
        ulong? mFreeSpace = null;
        // Total space on device
        ulong? mTotalSpace = null;
        // The URL of the image of the device
        string mImageUrl;
        // The type of device
        DeviceType_t mDeviceType = DeviceType_t.Removable;
        // The user manuals associated with the device
        ObservableCollection<UserManual_t> mManuals = new ObservableCollection<UserManual_t>();
        // The unique device identifier
        UniqueDeviceId_t mUniqueDeviceId = new UniqueDeviceId_t();

        /// <summary>
        /// Initializes an instance of DeviceInfo_t
        /// </summary>
        public DeviceInfo_t() {
        }

        /// <summary>
        /// Initializes an instance of DeviceInfo_t with the given values.
        /// </summary>
        /// <param name="aDeviceName">The name of the device</param>
        /// <param name="aSoftwareVersion">The software version of the device</param>
        /// <param name="aFreeSpace">The free space available on the device</param>
        /// <param name="aTotalSpace">The total space on the device</param>
        public DeviceInfo_t( string aDeviceName,
                            string aSoftwareVersion,
                            ulong? aFreeSpace,
                            ulong? aTotalSpace,
                            UniqueDeviceId_t aUniqueDeviceId ) {
            // Goes through the property setters so the change notifications and the UsedSpace
            // notification fire.
            DeviceName = aDeviceName;
            SoftwareVersion = aSoftwareVersion;
            FreeSpace = aFreeSpace;
            TotalSpace = aTotalSpace;
            UniqueDeviceId = aUniqueDeviceId;
        }

        /// <summary>
        /// The name of the device
        /// </summary>
        public string DeviceName {
            get {
                return mDeviceName;
            }
            set {
                Set(DeviceNamePropertyName, ref mDeviceName, value);
            }
        }

        /// <summary>
        /// The serial number of the device.
        /// </summary>
        public string SerialNumber {
            get {
                return mSerialNumber;
            }
            set {
                Set(SerialNumberPropertyName, ref mSerialNumber, value);
            }
        }

        /// <summary>
        /// The software version of the device.
        /// </summary>
        public string SoftwareVersion {
            get {
                return mSoftwareVersion;
            }
            set {
                Set(SoftwareVersionPropertyName, ref mSoftwareVersion, value);
            }
        }

        /// <summary>
        /// The free space available for Patient data on the device in MB
        /// </summary>
        public ulong? FreeSpace {
            get {
                return mFreeSpace;
            }
            set {
                // Set returns true only when the value actually changed, so UsedSpace is
                // re-announced only then.
                if (Set(FreeSpacePropertyName, ref mFreeSpace, value)) {
                    RaisePropertyChanged(UsedSpacePropertyName);
                }
            }
        }

        /// <summary>
        /// The space used by Patient data on the device in MB
        /// </summary>
        public ulong? UsedSpace {
            get {
                ulong? lUsedSpace = null;

                // Null when either size is unknown. For example, TotalSpace 1000 and FreeSpace 250
                // give 750.
                if (TotalSpace != null && FreeSpace != null) {
                    // The ulong subtraction wraps around to a very large value if FreeSpace
                    // exceeds TotalSpace in an unchecked context.
                    lUsedSpace = TotalSpace.Value - FreeSpace.Value;
                }
                return lUsedSpace;
            }
        }

        /// <summary>
        /// Total usble space on device in MB
        /// </summary>
        public ulong? TotalSpace {
            get {
                return mTotalSpace;
            }
            set {
                // UsedSpace depends on this value, so its binding is refreshed when the total
                // space changes.
                if (Set(TotalSpacePropertyName, ref mTotalSpace, value)) {
                    RaisePropertyChanged(UsedSpacePropertyName);
                }
            }
        }

        /// <summary>
        /// The URL of the image associated with the device.
        /// </summary>
        public string ImageUrl {
            get {
                return mImageUrl;
            }
            set {
                Set(ImageUrlPropertyName, ref mImageUrl, value);
            }
        }

        /// <summary>
        /// The type of device
        /// </summary>
        public DeviceType_t DeviceType {
            get {
                return mDeviceType;
            }
            set {
                Set(DeviceTypePropertyName, ref mDeviceType, value);
            }
        }

        /// <summary>
        /// The user manuals associated with the device.
        /// </summary>
        public ObservableCollection<UserManual_t> Manuals {
            get {
                return mManuals;
            }
            set {
                Set(ManualsPropertyName, ref mManuals, value);
            }
        }

        /// <summary>
        /// The unique device identifier.
        /// </summary>
        public UniqueDeviceId_t UniqueDeviceId {
            get {
                return mUniqueDeviceId;
            }
            set {
                Set(UniqueDeviceIdPropertyName, ref mUniqueDeviceId, value);
            }
        }
    }
}
