/*
 * Root view model of the task window: it chooses which page to open first, starts navigation, and
 * mirrors each page change into its own bindable state. One of the Show methods, called before
 * Initialize, replaces the default start action (activity profile selection) and sets
 * DisplayTaskDialogAtStartup. Initialize resets the navigation service, subscribes to its
 * page-change event and performs the start action; Cleanup removes the subscription. On each page
 * change, the old page is told it was left, the new page becomes CurrentPage and sets the window
 * title, and the shared back, next, accept and cancel visibility flags are recomputed.
 */
using Common.Services;
using Common.View;
using TaskUI.Services;
using Task = System.Threading.Tasks.Task;

namespace TaskUI.ViewModel
{
    public sealed class TaskUIViewModel_t : TaskUIViewModelBase_t
    {
        #region Properties

        private const string CurrentPagePropertyName = "CurrentPage";
        private PageBase_t mCurrentPage;

        public const string PreviousPageNamePropertyName = "PreviousPageName";
        /// <summary>
        /// Stays "Back" until a page change that has a previous page replaces it.
        /// </summary>
        private string mPreviousPageName = "Back";

        public const string DisplayTaskDialogAtStartupPropertyName = "DisplayTaskDialogAtStartup";
        private bool mDisplayTaskDialogAtStartup = true;

        public const string WindowTitlePropertyName = "WindowTitle";
        private string mWindowTitle = string.Empty;

        #endregion // properties

        #region Variables

        /// <summary>
        /// Read once by Initialize; the Show methods only take effect if called before it.
        /// </summary>
        private NavigationAction_t mStartNavigationAction = new ActivityProfileSelectionPageAction_t();

        #endregion // Variables

        public TaskUIViewModel_t(NavigationServiceIntf_t aNavService) 
            : base(aNavService)
        {
            
        }

        public override System.Threading.Tasks.Task Initialize(NavigationAction_t aAction)
        {
            NavService.Reset();
            // Subscribing before performing the start action lets the handler see the first page
            // change.
            NavService.CurrentPageChanged += HandleCurrentPageChanged;

            NavService.PerformAction(mStartNavigationAction);

            // Nothing is awaited, so an already completed task is returned.
            return System.Threading.Tasks.Task.FromResult(0);
        }

        public override void Cleanup()
        {
            NavService.CurrentPageChanged -= HandleCurrentPageChanged;
            // Unsubscribing keeps page changes from reaching this view model after cleanup.
            base.Cleanup();
        }

        public void ShowTaskSelectionPage(bool aDisplayTaskDialogAtStartup)
        {
            DisplayTaskDialogAtStartup = aDisplayTaskDialogAtStartup;
            mStartNavigationAction = new TaskSelectionPageAction_t();
        }

        public void ShowActivityProfileSelectionPage(bool aDisplayTaskDialogAtStartup)
        {
            DisplayTaskDialogAtStartup = aDisplayTaskDialogAtStartup;
            mStartNavigationAction = new ActivityProfileSelectionPageAction_t();
        }

        public void ShowIntroPage(bool aDisplayTaskDialogAtStartup)
        {
            DisplayTaskDialogAtStartup = aDisplayTaskDialogAtStartup;
            mStartNavigationAction = new IntroPageAction_t();
        }

        protected override void SetupCommands()
        { }

        private void HandleCurrentPageChanged(object aSender, PageEventArgs_t aArgs)
        {
            // The first page arrives with no old page, so OnNavigatedFrom and the previous-name
            // update are skipped.
            if(aArgs.OldPage != null)
            {
                aArgs.OldPage.OnNavigatedFrom(aArgs);

                PreviousPageName = NavService.PreviousPageTitle();
            }

            CurrentPage = aArgs.NewPage;
            CurrentPage.OnNavigatedTo(aArgs);

            WindowTitle = CurrentPage.Title;

            // Can-execute is raised first and then read, so each Shown flag follows the new page
            // rather than the old one.
            NavService.NavigationState.GoBackCommand.RaiseCanExecuteChanged();     // refresh button state
            NavService.NavigationState.GoNextCommand.RaiseCanExecuteChanged();
            NavService.NavigationState.AcceptCommand.RaiseCanExecuteChanged();
                
            NavService.NavigationState.GoBackShown = NavService.NavigationState.GoBackCommand.CanExecute(null);
            NavService.NavigationState.GoNextShown = NavService.NavigationState.GoNextCommand.CanExecute(null);
            // Shown when the accept command can execute, as read after the page was navigated to.
            NavService.NavigationState.AcceptShown = NavService.NavigationState.AcceptCommand.CanExecute(null);
            // Cancel visibility comes from the service directly rather than from a command.
            NavService.NavigationState.CancelShown = NavService.HasCancel();
        }

        #region Properties
        public PageBase_t CurrentPage
        {
            get
            {
                return mCurrentPage;
            }

            private set
            {
                Set(CurrentPagePropertyName, ref mCurrentPage, value);
            }
        }

        public string PreviousPageName
        {
            get
            {
                return mPreviousPageName;
            }
            set
            {
                Set(PreviousPageNamePropertyName, ref mPreviousPageName, value);
            }
        }

        public bool DisplayTaskDialogAtStartup
        {
            get
            {
                return mDisplayTaskDialogAtStartup;
            }

            set
            {
                Set(DisplayTaskDialogAtStartupPropertyName, ref mDisplayTaskDialogAtStartup, value);
            }
        }

        public string WindowTitle
        {
            get
            {
                return mWindowTitle;
            }

            set
            {
                Set(WindowTitlePropertyName, ref mWindowTitle, value);
            }
        }

        #endregion // Properties
    }
}
