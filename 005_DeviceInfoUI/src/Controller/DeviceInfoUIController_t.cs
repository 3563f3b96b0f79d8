using DeviceInfoUI.Model;
using DeviceInfoUI.ViewModel;
using DeviceInfoUI.Views;
using System;
using System.Windows.Interop;

namespace DeviceInfoUI.Controller {
    /// <summary>
    /// Owns at most one device info window at a time; the field is cleared only when the window's
    /// Closed event fires, so a hidden window is reused rather than recreated.
    /// </summary>
    public sealed class DeviceInfoUIController_t {
        public delegate void EditDeviceTransferSettingsEventHandler_t( uint? aUnitId );
        public delegate void UpdateDeviceHandler_t( uint aUnitId );
        public delegate void DialogCloseHandler_t();

        public event EditDeviceTransferSettingsEventHandler_t EditDeviceTransferSettings;
        public event UpdateDeviceHandler_t UpdateDevice;
        public event DialogCloseHandler_t DialogClosed;

        DeviceInfoWindow_t mDeviceInfoWindow = null;

        /// <summary>
        /// Shows the DeviceInfo dialog window.
        /// </summary>
        public void ShowDeviceInfo( IntPtr aParentWindowHandle ) {
            // A second call while a window exists shows that window again, including one that
            // HideDeviceInfo has hidden.
            if (null == mDeviceInfoWindow) {
                // Create the window instance
                mDeviceInfoWindow = new DeviceInfoWindow_t();

                // Set the owner
                WindowInteropHelper lHandleHelper = new WindowInteropHelper(mDeviceInfoWindow);
                // The owner is set through the interop helper because the parent is a native
                // handle, not a WPF Window; it must be set before Show.
                lHandleHelper.Owner = aParentWindowHandle;

                // Subscribe to the dialog closed event
                mDeviceInfoWindow.Closed += HandleDialogClosed;

                // Subscribe to the view model
                DeviceInfoViewModel_t lViewModel = mDeviceInfoWindow.ViewModel as DeviceInfoViewModel_t;
                // If the window's view model is not a DeviceInfoViewModel_t, no update or transfer
                // setup requests reach the host.
                if (null != lViewModel) {
                    lViewModel.UpdateDevice += HandleUpdateDevice;
                    lViewModel.EditDeviceTransferSettings += HandleEditDeviceTransferSettings;
                }

                // Show the window
                mDeviceInfoWindow.Show();
            } else {
                mDeviceInfoWindow.Show();
            }
        }

        /// <summary>
        /// Closes the DeviceInfo dialog window.
        /// </summary>
        public void CloseDeviceInfo() {
            // Closing raises Closed, and HandleDialogClosed then unsubscribes and clears the
            // window reference.
            if (null != mDeviceInfoWindow) {
                mDeviceInfoWindow.Close();
            }
        }

        /// <summary>
        /// Configures a device in the DeviceInfo list - if the device already exists, it is updated. Otherwise, the device is added.
        /// </summary>
        /// <param name="aDeviceInfo">The device data</param>
        public void ConfigureDeviceInfo( DeviceInfo_t aDeviceInfo ) {
            // Assumes the window exists; calling this before ShowDeviceInfo or after the dialog
            // closed throws a NullReferenceException.
            DeviceInfoViewModel_t lViewModel = mDeviceInfoWindow.ViewModel as DeviceInfoViewModel_t;
            if (null != lViewModel) {
                bool lHasDevice = false;
                // Used only when no listed device matches; otherwise it is replaced by the
                // existing instance, which is edited in place so bindings update.
                DeviceInfo_t lDevice = new DeviceInfo_t();

                foreach (DeviceInfo_t device in lViewModel.Devices) {
                    // Matching uses UniqueDeviceId_t.Equals, which compares the device ID, volume
                    // prefix and card ID together.
                    if (aDeviceInfo.UniqueDeviceId.Equals(device.UniqueDeviceId)) {
                        lDevice = device;
                        lHasDevice = true;
                        break;
                    }
                }

                // Assigns the caller's identifier object itself, so later changes to it by the
                // caller show up in the listed device.
                lDevice.UniqueDeviceId = aDeviceInfo.UniqueDeviceId;
                lDevice.DeviceName = aDeviceInfo.DeviceName;
                lDevice.SoftwareVersion = aDeviceInfo.SoftwareVersion;
                lDevice.FreeSpace = aDeviceInfo.FreeSpace;
                lDevice.TotalSpace = aDeviceInfo.TotalSpace;

                // A device without a numeric device ID gets the removable media image; a device
                // that has one keeps whatever ImageUrl it already had.
                if (!lDevice.UniqueDeviceId.DeviceId.HasValue) {
                    lDevice.ImageUrl = "pack://application:,,,/DeviceInfoUI;component/Resources/Images/removable_media_device.png";
                }

                // New devices are added only after all fields are set, so the list never shows a
                // partly filled entry.
                if (!lHasDevice) {
                    lViewModel.AddDevice(lDevice);
                }
            }
        }

        /// <summary>
        /// Select a device in the DeviceInfo list.
        /// </summary>
        /// <param name="aDeviceId">The unique device identifier of the device to be selected.</param>
        public void SelectDevice( UniqueDeviceId_t aDeviceId ) {
            // Throws if the window has not been shown or has been closed; an unknown ID leaves the
            // selection unchanged.
            DeviceInfoViewModel_t lViewModel = mDeviceInfoWindow.ViewModel as DeviceInfoViewModel_t;
            if (null != lViewModel) {
                for (int lCount = 0; lCount < lViewModel.Devices.Count; lCount++) {
                    DeviceInfo_t lDevice = lViewModel.Devices[lCount];
                    if (lDevice.UniqueDeviceId.Equals(aDeviceId)) {
                        lViewModel.CurrentDeviceIndex = lCount;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a device from the DeviceInfo list.
        /// </summary>
        /// <param name="aDeviceId">The unique device identifier of the device to be removed</param>
        public void RemoveDeviceInfo( UniqueDeviceId_t aDeviceId ) {
            DeviceInfoViewModel_t lViewModel = mDeviceInfoWindow.ViewModel as DeviceInfoViewModel_t;
            if (null != lViewModel) {
                // The loop stops right after removal; going on would modify the collection during
                // enumeration.
                foreach (DeviceInfo_t lDevice in lViewModel.Devices) {
                    if (lDevice.UniqueDeviceId.Equals(aDeviceId)) {
                        lViewModel.RemoveDevice(lDevice);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a device to the device info device list
        /// </summary>
        /// <param name="aDeviceInfo">The device to be added</param>
        [Obsolete("Since 3.9.6, use ConfigureDeviceInfo instead")]
        public void AddDeviceInfo( DeviceInfo_t aDeviceInfo ) {
            ConfigureDeviceInfo(aDeviceInfo);
        }

        /// <summary>
        /// Hides the UI
        /// </summary>
        public void HideDeviceInfo() {
            if (null != mDeviceInfoWindow) {
                // The view model is cleaned up before hiding; the window itself stays alive for
                // the next ShowDeviceInfo call.
                Common.ViewModel.ViewModelBase_t lDeviceInfoWindowViewModel = mDeviceInfoWindow.ViewModel;
                if (null != lDeviceInfoWindowViewModel) {
                    lDeviceInfoWindowViewModel.Cleanup();
                }

                mDeviceInfoWindow.Hide();
            }
        }

        /// <summary>
        /// Prepares the DeviceInfo controller for use
        /// </summary>
        public void Initialize() {
        }

        /// <summary>
        /// De-initializes the DeviceInfo controller
        /// </summary>
        public void Shutdown() {
            if (null != mDeviceInfoWindow) {
                mDeviceInfoWindow.Close();
            }
        }

        /// <summary>
        /// Event handler for the UpdateDevice event in the view model. Propagates the event to registered event handlers.
        /// </summary>
        /// <param name="aUnitId"></param>
        void HandleUpdateDevice( uint aUnitId ) {
            // Copies the delegate first so a handler removed on another thread between the check
            // and the call cannot cause a null invocation.
            UpdateDeviceHandler_t lHandler = UpdateDevice;
            if (null != lHandler) {
                lHandler(aUnitId);
            }
        }

        /// <summary>
        /// Event handler for the EditDeviceTransferSettings event in the view model. Propagates the event to registered event handlers.
        /// </summary>
        /// <param name="aUnitId"></param>
        void HandleEditDeviceTransferSettings( uint? aUnitId ) {
            EditDeviceTransferSettingsEventHandler_t lHandler = EditDeviceTransferSettings;
            if (null != lHandler) {
                lHandler(aUnitId);
            }
        }

        /// <summary>
        /// Event handler for when the dialog is closed. Performs some cleanup tasks.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aEventArgs"></param>
        void HandleDialogClosed( object aSender, EventArgs aEventArgs ) {
            // Unsubscribes from the window and view model so the closed window no longer reaches
            // this controller.
            mDeviceInfoWindow.Closed -= HandleDialogClosed;
            DeviceInfoViewModel_t lViewModel = mDeviceInfoWindow.ViewModel as DeviceInfoViewModel_t;
            if (null != lViewModel) {
                lViewModel.EditDeviceTransferSettings -= HandleEditDeviceTransferSettings;
                lViewModel.UpdateDevice -= HandleUpdateDevice;
            }
            // Cleared before DialogClosed is raised, so a host that calls ShowDeviceInfo from its
            // handler gets a new window.
            mDeviceInfoWindow = null;
            DialogCloseHandler_t lHandler = DialogClosed;
            if (null != lHandler) {
                lHandler();
            }
        }
    }
}
