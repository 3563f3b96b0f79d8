/*
 * Code-behind for a page that starts with an intro layout. When the play button is clicked, it
 * hides that layout and shows a bottom layout whose web browser loads the view model's VideoUri.
 * Leaving the page clears the browser source and restores the intro layout, so a return visit
 * starts over. After each browser navigation, the embedded browser is switched to silent through a
 * COM service query on its document.
 */
using System.Windows;
using Common.View;
using System;
using System.Reflection;
using System.Windows.Navigation;
using System.Runtime.InteropServices;
using TaskUI.ViewModel;
using System.Windows.Controls;


namespace TaskUI.View
{
    /// <summary>
    /// Interaction logic for IntroPage.xaml
    /// </summary>
    public partial class IntroPage_t : PageBase_t
    {
        public IntroPage_t()
        {
            InitializeComponent();
        }
        private void HandlePlayVideoClicked(object sender, RoutedEventArgs e)
        {
            mIntroLayout.Visibility = System.Windows.Visibility.Collapsed;
            mBottomLayout.Visibility = System.Windows.Visibility.Visible;

            // DataContext may be unset or of another type; the layout still switches then, but no
            // video is loaded.
            IntroViewModel_t aViewModel = DataContext as IntroViewModel_t;
            if (aViewModel != null)
            {
                mWebBrowser.Source = aViewModel.VideoUri;
            }
        }
        public override void OnNavigatedFrom(PageEventArgs_t aArgs)
        {
            // Setting Source to null unloads the video so it does not keep playing once the page
            // is left.
            mWebBrowser.Source = null;
            mIntroLayout.Visibility = System.Windows.Visibility.Visible;
            mBottomLayout.Visibility = System.Windows.Visibility.Collapsed;
        }

        // if user clicks and continues to browse, it beeps, hence the following code
        private void HandleBrowserNavigated(object sender, NavigationEventArgs e)
        {
            SetSilent(mWebBrowser, true);
        }

        public static void SetSilent(WebBrowser browser, bool silent)
        {
            if (browser == null)
                throw new ArgumentNullException("browser");

            // get an IWebBrowser2 from the document
            IOleServiceProvider sp = browser.Document as IOleServiceProvider;
            // If Document cannot be cast to the service provider, for example while it is null,
            // the call changes nothing.
            if (sp != null)
            {
                Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
                Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

                object webBrowser;
                sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out webBrowser);
                if (webBrowser != null)
                {
                    // Silent is set late-bound through IDispatch as a property put, because the
                    // returned object has no typed interface here.
                    webBrowser.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
                }
            }
        }

        [ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IOleServiceProvider
        {
            [PreserveSig]
            int QueryService([In] ref Guid guidService, [In] ref Guid riid, [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
        }
    }
}
