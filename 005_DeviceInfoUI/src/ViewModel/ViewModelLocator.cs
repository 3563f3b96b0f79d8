namespace DeviceInfoUI.ViewModel {
    /// <summary>
    /// Entry point for the bindings of the device information window (the DeviceInfoUILocator
    /// resource in Resources/ViewModelLocator.xaml).
    /// </summary>
    public class ViewModelLocator {
        /// <summary>
        /// A new view model for each window, so a window opened after the last one closed starts
        /// with an empty device list.
        /// </summary>
        public DeviceInfoViewModel_t DeviceInfoViewModel {
            get {
                return new DeviceInfoViewModel_t();
            }
        }
    }
}
