using System;
using System.Windows;

namespace DeviceInfoUI.Utilities {

    /// <summary>
    /// A static class that provides access to application resources needed by
    /// all deviceInfoUI components. In order to ensure that the resources always
    /// get loaded the call to EnsureApplicationResources should be made somewhere
    /// in the code of the user before UI classes are used.
    /// </summary>
    static class SharedDictionaryManager {
        // Is this class initialized?
        static bool mIsInitialized;

        /// <summary>
        /// Ensure that the required application resources are loaded.
        /// </summary>
        public static void EnsureApplicationResources() {
            // Runs only once per process; later calls do not reload or re-merge the dictionaries.
            if (!mIsInitialized) {
                // When hosted from a non-WPF process there is no Application, so one is created so
                // that Application.Current and its resources exist for the dialogs.
                if (Application.Current == null) {
                    // create the Application object
                    new Application();

                    // create a top level window
                    Window lWindow = new Window();
                    // The hidden window is created right after the new Application and is never
                    // shown.
                    lWindow.Visibility = System.Windows.Visibility.Hidden;
                }

                // The view model locator dictionary is merged first, followed by the converters
                // and styles.
                Application.Current.Resources.MergedDictionaries.Add(
            // shared resources
            Application.LoadComponent(new Uri("DeviceInfoUI;component/Resources/ViewModelLocator.xaml", UriKind.Relative)) as ResourceDictionary);

                Application.Current.Resources.MergedDictionaries.Add(
            // shared resources
            Application.LoadComponent(new Uri("DeviceInfoUI;component/Resources/Converters.xaml", UriKind.Relative)) as ResourceDictionary);

                Application.Current.Resources.MergedDictionaries.Add(
            // shared resources
            Application.LoadComponent(new Uri("DeviceInfoUI;component/Resources/ProgressBarStyle.xaml", UriKind.Relative)) as ResourceDictionary);

                Application.Current.Resources.MergedDictionaries.Add(
            // shared resources
            Application.LoadComponent(new Uri("DeviceInfoUI;component/Resources/xaml/ButtonStyles.xaml", UriKind.Relative)) as ResourceDictionary);

                // Set only after all merges; if a load throws, the next call tries again and may
                // merge the earlier dictionaries a second time.
                mIsInitialized = true;
            }
        }
    }
}
