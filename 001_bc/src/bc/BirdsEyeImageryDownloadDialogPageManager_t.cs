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
            /// Each value is an explicit number, so renumbering or reusing one changes which page
            /// any stored or compared value selects; add new pages with new numbers.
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
        }

        /// <summary>Initializes BirdsEyeImageryDownloadDialogPageManager_t.</summary>
        public BirdsEyeImageryDownloadDialogPageManager_t(BirdsEyeImageryDownloadDialog_t? aParentDialog)
        {
            // The parent may be null, and Dispose also clears this reference, so code here must
            // tolerate a null parent.
            mParentDialog = aParentDialog;
        }

        /// <summary>
        /// Only the managed path does work here. With disposing false nothing is touched, because
        /// the pages are managed controls that may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // The null-conditional calls let pages that were never created be skipped, and
                // make a second Dispose call a no-op.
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
                // Clearing the fields after disposing drops the references to the disposed pages,
                // so later code finds null rather than a disposed control.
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
                mParentDialog = null; 
            }
        }

        /// <summary>Cleans up resources.</summary>
        public void Dispose() {
            Dispose(disposing: true);
            // The class declares no finalizer, so suppressing finalization only matters for a
            // derived class that adds one.
            GC.SuppressFinalize(this);
        }

        //====================================================
        // PRIVATE ATTRIBUTES
        //====================================================
        private BirdsEyeImageryDownloadDialog_t? mParentDialog;
        /// <summary>
        /// Every page is optional and starts as null; each one the manager holds is disposed
        /// together with it.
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
