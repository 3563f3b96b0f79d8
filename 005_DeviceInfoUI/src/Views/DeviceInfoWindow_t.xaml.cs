using System.Windows;
using Common.ViewModel;
using DeviceInfoUI.Utilities;

namespace DeviceInfoUI.Views {
    /// <summary>
    /// The device information window: the device list on the left, the selected device's details
    /// on the right, and the buttons that ask for an update or for the transfer settings.
    /// </summary>
    public partial class DeviceInfoWindow_t : Window, Common.View.ViewBaseIntf_t {
        public DeviceInfoWindow_t() {
            // The locator resource that gives the DataContext must be loaded before the XAML is
            // parsed.
            SharedDictionaryManager.EnsureApplicationResources();
            InitializeComponent();
        }

        /// <summary>
        /// The window's view model, from its DataContext.
        /// </summary>
        public ViewModelBase_t ViewModel {
            get {
                return DataContext as ViewModelBase_t;
            }
        }
    }
}
