using System.Collections.ObjectModel;
using Common.ViewModel;
using DeviceInfoUI.Model;
using GalaSoft.MvvmLight.Command;

namespace DeviceInfoUI.ViewModel {
    /// <summary>
    /// View model of the device information window: the listed devices, the selected one, and the
    /// window's requests to update a device or to edit its transfer settings, which
    /// DeviceInfoUIController_t passes on to the host.
    /// </summary>
    public class DeviceInfoViewModel_t : ViewModelBase_t {
        public delegate void UpdateDeviceHandler_t( uint aUnitId );
        public delegate void EditDeviceTransferSettingsHandler_t( uint? aUnitId );

        // CurrentDeviceIndex property
        public const string CurrentDeviceIndexPropertyName = "CurrentDeviceIndex";

        public event UpdateDeviceHandler_t UpdateDevice;
        public event EditDeviceTransferSettingsHandler_t EditDeviceTransferSettings;

        // The listed devices
        readonly ObservableCollection<DeviceInfo_t> mDevices = new ObservableCollection<DeviceInfo_t>();
        // Index of the selected device in mDevices; -1 when none is selected
        int mCurrentDeviceIndex = -1;

        /// <summary>
        /// Initializes an instance of DeviceInfoViewModel_t with an empty device list.
        /// </summary>
        public DeviceInfoViewModel_t() {
            UpdateDeviceCommand = new RelayCommand(RaiseUpdateDevice);
            EditDeviceTransferSettingsCommand = new RelayCommand(RaiseEditDeviceTransferSettings);
        }

        /// <summary>
        /// The devices shown in the window.
        /// </summary>
        public ObservableCollection<DeviceInfo_t> Devices {
            get {
                return mDevices;
            }
        }

        /// <summary>
        /// The index of the selected device in Devices, bound to the window's device list.
        /// </summary>
        public int CurrentDeviceIndex {
            get {
                return mCurrentDeviceIndex;
            }
            set {
                Set(CurrentDeviceIndexPropertyName, ref mCurrentDeviceIndex, value);
            }
        }

        /// <summary>
        /// Asks the host to update the selected device.
        /// </summary>
        public RelayCommand UpdateDeviceCommand { get; private set; }

        /// <summary>
        /// Asks the host to edit the selected device's transfer settings.
        /// </summary>
        public RelayCommand EditDeviceTransferSettingsCommand { get; private set; }

        /// <summary>
        /// Adds a device to the list.
        /// </summary>
        public void AddDevice( DeviceInfo_t aDevice ) {
            mDevices.Add(aDevice);
        }

        /// <summary>
        /// Removes a device from the list.
        /// </summary>
        public void RemoveDevice( DeviceInfo_t aDevice ) {
            mDevices.Remove(aDevice);
        }

        /// <summary>
        /// The selected device, or null when none is selected.
        /// </summary>
        DeviceInfo_t CurrentDevice {
            get {
                if (mCurrentDeviceIndex >= 0 && mCurrentDeviceIndex < mDevices.Count) {
                    return mDevices[mCurrentDeviceIndex];
                }
                return null;
            }
        }

        void RaiseUpdateDevice() {
            DeviceInfo_t lDevice = CurrentDevice;
            UpdateDeviceHandler_t lHandler = UpdateDevice;
            // Only a device with a unit ID can be updated; removable media has none.
            if (null != lDevice && lDevice.UniqueDeviceId.DeviceId.HasValue && null != lHandler) {
                lHandler(lDevice.UniqueDeviceId.DeviceId.Value);
            }
        }

        void RaiseEditDeviceTransferSettings() {
            DeviceInfo_t lDevice = CurrentDevice;
            EditDeviceTransferSettingsHandler_t lHandler = EditDeviceTransferSettings;
            if (null != lHandler) {
                // The unit ID is null when no device, or one without a unit ID, is selected.
                lHandler(null != lDevice ? lDevice.UniqueDeviceId.DeviceId : null);
            }
        }
    }
}
