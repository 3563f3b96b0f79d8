/*
 * Builds the pages of the Birds Eye imagery download wizard lazily and keeps a single instance of
 * each kind. GetPage creates a page the first time it is asked for and gives it the parent dialog.
 * GetPageType maps a page object back to its kind by comparing references. The selected device is
 * written to and read from the valid-device page. Dispose disposes each page that was built and
 * clears every reference, including the one to the parent dialog.
 */
#nullable enable
//============================================================================
//
//                    BirdsEyeImageryDownloadDialogPageManager.cs
//============================================================================
using System;

namespace bc 
{
    //========================================================
    /// <summary>Page manager for the BirdsEyeImageryDownloadDialog_t multi-page Wizard.</summary>
    internal class BirdsEyeImageryDownloadDialogPageManager_t : IDisposable 
    {
        /// <summary>Identifies which Page of the multi-page Wizard is being visited.</summary>
        public enum DialogPage_t {
            /// <summary>
            /// Values 0 to 10 name the eleven pages, and GetPage and GetPageType each handle all of
            /// them. Passing eUndefined or any other value makes GetPage throw.
            /// </summary>
            eInvalidDevicePage          = 0,
            eValidDevicePage            = 1,
            eConfirmationPage           = 2,
            eDownloadEditPage           = 3,
            eErrorPage                  = 4,
            eProviderPage               = 5,
            eCommunicationPage          = 6,
            eReviewPage                 = 7,
            eCreditPurchasePage         = 8,
            eNotEnoughCreditsPage       = 9,
            eActivatePage               = 10,
            /// <summary>No page of this wizard (nothing in view yet).</summary>
            eUndefined                  = -1,
        }

        /// <summary>Initializes BirdsEyeImageryDownloadDialogPageManager_t.</summary>
        public BirdsEyeImageryDownloadDialogPageManager_t(BirdsEyeImageryDownloadDialog_t? aParentDialog)
        {
            // Stored as given; the ! operators in GetPage do no runtime check, so a null parent is
            // passed straight into the page constructors.
            mParentDialog = aParentDialog;
        }

        /// <summary>
        /// The page for aPage, made on first use.
        /// </summary>
        public WizardPage_t GetPage(DialogPage_t aPage)
        {
            // Each case uses ?? so a page is constructed only once, and later calls return that
            // same object, which the reference checks in GetPageType depend on. For example, two
            // calls with eReviewPage return one page, and GetPageType on that page gives
            // eReviewPage.
            switch (aPage)
            {
                case DialogPage_t.eInvalidDevicePage: return mInvalidBirdsEyeDevicesPage ?? (mInvalidBirdsEyeDevicesPage = new NoValidBirdsEyeDevicePage_t(mParentDialog!));
                case DialogPage_t.eValidDevicePage: return mValidBirdsEyeDevicesPage ?? (mValidBirdsEyeDevicesPage = new ValidBirdsEyeDevicePage_t(mParentDialog!));
                case DialogPage_t.eConfirmationPage: return mConfirmationPage ?? (mConfirmationPage = new ConfirmationBirdsEyeDownloadPage_t(mParentDialog!));
                case DialogPage_t.eDownloadEditPage: return mDownloadEditPage ?? (mDownloadEditPage = new BirdsEyeImageryDownloadEditPage_t(mParentDialog!));
                case DialogPage_t.eErrorPage: return mErrorPage ?? (mErrorPage = new BirdsEyeImageryDownloadErrorPage_t(mParentDialog!));
                case DialogPage_t.eProviderPage: return mProviderPage ?? (mProviderPage = new BirdsEyeImageryProviderPage_t(mParentDialog!));
                case DialogPage_t.eCommunicationPage: return mCommunicationPage ?? (mCommunicationPage = new BirdsEyeImageryServerCommunicationPage_t(mParentDialog!));
                case DialogPage_t.eReviewPage: return mReviewPage ?? (mReviewPage = new BirdsEyeImageryDownloadReviewPage_t(mParentDialog!));
                case DialogPage_t.eCreditPurchasePage: return mCreditPurchasePage ?? (mCreditPurchasePage = new BirdsEyeImageryCreditPurchasePage_t(mParentDialog!));
                case DialogPage_t.eNotEnoughCreditsPage: return mNotEnoughCreditsPage ?? (mNotEnoughCreditsPage = new BirdsEyeImageryNotEnoughCreditsPage_t(mParentDialog!));
                case DialogPage_t.eActivatePage: return mActivatePage ?? (mActivatePage = new BirdsEyeImageryActivatePage_t(mParentDialog!));
                // Reached for eUndefined and for any integer cast to DialogPage_t that falls
                // outside 0 to 10.
                default: throw new ArgumentOutOfRangeException(nameof(aPage));
            }
        }

        /// <summary>
        /// Which page aPage is; eUndefined for null or a page this manager did not make.
        /// </summary>
        public DialogPage_t GetPageType(WizardPage_t? aPage)
        {
            // The checks compare references against the cached fields, so a page of the right
            // class that was built elsewhere still gives eUndefined. Fields for pages not yet
            // built are null, and null input returns early here, so an unbuilt field never
            // matches.
            if (aPage == null) return DialogPage_t.eUndefined;
            if (aPage == mInvalidBirdsEyeDevicesPage) return DialogPage_t.eInvalidDevicePage;
            if (aPage == mValidBirdsEyeDevicesPage) return DialogPage_t.eValidDevicePage;
            if (aPage == mConfirmationPage) return DialogPage_t.eConfirmationPage;
            if (aPage == mDownloadEditPage) return DialogPage_t.eDownloadEditPage;
            if (aPage == mErrorPage) return DialogPage_t.eErrorPage;
            if (aPage == mProviderPage) return DialogPage_t.eProviderPage;
            if (aPage == mCommunicationPage) return DialogPage_t.eCommunicationPage;
            if (aPage == mReviewPage) return DialogPage_t.eReviewPage;
            if (aPage == mCreditPurchasePage) return DialogPage_t.eCreditPurchasePage;
            if (aPage == mNotEnoughCreditsPage) return DialogPage_t.eNotEnoughCreditsPage;
            if (aPage == mActivatePage) return DialogPage_t.eActivatePage;
            return DialogPage_t.eUndefined;
        }

        /// <summary>The device choice lives on the valid-device page.</summary>
        public void SelectDevice(DataDevice_t aDevice)
        {
            ((ValidBirdsEyeDevicePage_t)GetPage(DialogPage_t.eValidDevicePage)).SetSelectedDevice(aDevice);
        }

        /// <summary>
        /// Reads without building: if GetPage has not yet made the valid-device page, the result is
        /// null. SelectDevice, by contrast, builds that page.
        /// </summary>
        public DataDevice_t? SelectedDevice()
        {
            return (mValidBirdsEyeDevicesPage as ValidBirdsEyeDevicePage_t)?.SelectedDevice();
        }

        /// <summary>
        /// Returns false for a null device or when the valid-device page has not been built;
        /// otherwise the page's own ContainsDevice decides.
        /// </summary>
        public bool ContainsDevice(DataDevice_t? aDevice)
        {
            ValidBirdsEyeDevicePage_t? page = mValidBirdsEyeDevicesPage as ValidBirdsEyeDevicePage_t;
            return aDevice != null && page != null && page.ContainsDevice(aDevice);
        }

        /// <summary>
        /// Only the disposing branch does any work. Pages are disposed before their fields are
        /// cleared, and once a field is null a later GetPage builds a fresh page.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                mInvalidBirdsEyeDevicesPage?.Dispose(); 
                mConfirmationPage?.Dispose(); 
                mValidBirdsEyeDevicesPage?.Dispose(); 
                mDownloadEditPage?.Dispose(); 
                mErrorPage?.Dispose(); 
                mProviderPage?.Dispose(); 
                mCommunicationPage?.Dispose(); 
                mReviewPage?.Dispose(); 
                mCreditPurchasePage?.Dispose(); 
                mNotEnoughCreditsPage?.Dispose(); 
                mActivatePage?.Dispose(); 
                mInvalidBirdsEyeDevicesPage = null; 
                mConfirmationPage = null; 
                mValidBirdsEyeDevicesPage = null; 
                mDownloadEditPage = null; 
                mErrorPage = null; 
                mProviderPage = null; 
                mCommunicationPage = null; 
                mReviewPage = null; 
                mCreditPurchasePage = null; 
                mNotEnoughCreditsPage = null; 
                mActivatePage = null; 
                // The parent is cleared as well, so a page built after this point receives a null
                // parent.
                mParentDialog = null; 
            }
        }

        /// <summary>Cleans up resources.</summary>
        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        //====================================================
        // PRIVATE ATTRIBUTES
        //====================================================
        private BirdsEyeImageryDownloadDialog_t? mParentDialog;
        /// <summary>
        /// One field per page kind. Each is null until GetPage first builds that page, and null
        /// again after Dispose.
        /// </summary>
        private WizardPage_t? mInvalidBirdsEyeDevicesPage;
        private WizardPage_t? mConfirmationPage;
        private WizardPage_t? mValidBirdsEyeDevicesPage;
        private WizardPage_t? mDownloadEditPage;
        private WizardPage_t? mErrorPage;
        private WizardPage_t? mProviderPage;
        private WizardPage_t? mCommunicationPage;
        private WizardPage_t? mReviewPage;
        private WizardPage_t? mCreditPurchasePage;
        private WizardPage_t? mNotEnoughCreditsPage;
        private WizardPage_t? mActivatePage;
    }
}

//============================================================================
//                           END OF FILE
//============================================================================
