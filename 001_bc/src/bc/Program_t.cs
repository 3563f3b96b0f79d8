using System;
using System.Windows.Forms;
using DeviceInfoUI.Controller;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Practices.ServiceLocation;

namespace bc
{
    /// <summary>
    /// The program's start: error handling first, then the service locator that the device
    /// information window is taken from, then the start-up checks, then the main window with the
    /// command line's switches.
    /// </summary>
    internal static class Program_t
    {
        [STAThread]
        private static int Main(string[] aArgs)
        {
            Module1.ConfigureErrorHandling();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ServiceLocator.SetLocatorProvider(Module1.GetServiceLocator);
            SimpleIoc.Default.Register<DeviceInfoUIController_t>();
            SimpleIoc.Default.Register<DeviceInformation_t>();

            // The start-up checks (databases, KML, JNX and photo data) run first; the program
            // starts only when they pass or were repaired.
            using (InitializerForm_t vInitializerForm = new InitializerForm_t(new Initializer_t()))
            {
                if (vInitializerForm.ShowDialog() != DialogResult.OK)
                {
                    return 1;
                }
            }

            // The Devices group is registered and the drives are searched for units, again on each
            // device-change message that the main window gets.
            Module1.GetDeviceManager().Initialize();
            CommandLineInfo_t vCommandLineInfo = new CommandLineInfo_t(aArgs);
            // An exception that leaves Application.Run is fatal: it is logged and reported. At
            // exit the error service and analytics shut down.
            using (MainForm_t vMainForm = new MainForm_t(vCommandLineInfo))
            {
                try
                {
                    Application.Run(vMainForm);
                }
                catch (Exception vException)
                {
                    Module1.ReportFatalException(vException);
                    return 1;
                }
            }
            AppLifeCycle.Errors.Shutdown();

            // Application_t.Restart and ResetOptionsAndRestart close the main window and ask for
            // a new start.
            if (Module1.GetApplication().RestartPending)
            {
                Application.Restart();
            }
            return 0;
        }
    }
}
