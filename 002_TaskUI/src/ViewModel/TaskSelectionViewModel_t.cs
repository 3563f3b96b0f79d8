/*
 * Drives a task selection screen. The constructor builds a fixed catalogue of tasks, split into
 * pages of up to eight, and binds one page at a time through Tasks, with back and forward flags
 * that also gate the paging commands. Selection goes through SelectedTask, whose getter
 * substitutes a placeholder task when nothing is chosen, and each change rewrites the accept
 * button text in the shared navigation state. Clearing the selection is delayed by a 100 ms timer
 * that a new selection or the stop command cancels. Initialize also records whether an internet
 * connection is available.
 */
using Common.Services;
using Common.View;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using TaskUI.Model;
using TaskUI.Properties;
using TaskUI.Services;

namespace TaskUI.ViewModel
{
    public sealed class TaskSelectionViewModel_t : TaskUIViewModelBase_t
    {
        #region Properties

        /// <summary>
        /// The name raised on change; it equals "AllTasks", so bindings listening for the plain
        /// name are told by this raise.
        /// </summary>
        public const string AllTasksPropertyName = "AllTasks";
        /// <summary>
        /// Pages of tasks; each inner collection is one page, shown through Tasks.
        /// </summary>
        private ObservableCollection<ObservableCollection<Task_t>> mAllTasks;

        public const string TasksPropertyName = "Tasks";
        /// <summary>
        /// Reassigned from AllTasks whenever CurrentTaskPageIndex is set.
        /// </summary>
        private ObservableCollection<Task_t> mTasks = null;

        public const string CurrentTaskPageIndexPropertyName = "CurrentTaskPageIndex";
        /// <summary>
        /// Index into AllTasks of the page being shown; starts at 0.
        /// </summary>
        private int mCurrentTaskPageIndex = 0;

        public const string SelectedTaskPropertyName = "SelectedTask";
        private Task_t mSelectedTask = null;

        public const string ShowBackTaskPageButtonPropertyName = "ShowBackTaskPageButton";
        private bool mShowBackTaskPageButton = false;

        /// <summary>
        /// The constant is named ShowForwardTaskButton, but its value is the property's actual
        /// name, ShowForwardTaskPageButton.
        /// </summary>
        public const string ShowForwardTaskButtonPropertyName = "ShowForwardTaskPageButton";
        private bool mShowForwardTaskPageButton = false;

        public const string IsConnectedToInternetPropertyName = "IsConnectedToInternet";
        private bool mIsConnectedToInternet = false;

        /// <summary>
        /// Delays clearing the selection; started by HandleSelectNoTask and stopped by a selection
        /// or StopSelectionCommand.
        /// </summary>
        private DispatcherTimer mSelectionTimer = new DispatcherTimer();

        #endregion  // properties

        #region Variables

        /// <summary>
        /// Placeholder returned by SelectedTask while no task is selected; its type eUnknownTask
        /// maps to the no-task button text. It is never added to AllTasks, so FindTask cannot
        /// return it.
        /// </summary>
        private Task_t mNoTaskSelection;

        #endregion  // Variables

        public TaskSelectionViewModel_t(NavigationServiceIntf_t aNavService)
			: base(aNavService)
        {
            // Setup list of all tasks
            ObservableCollection<ObservableCollection<Task_t>> aTasks = new ObservableCollection<ObservableCollection<Task_t>>();
            ObservableCollection<Task_t> aTaskPage = null;
            // Each index from 0 to 7 is cast to TaskType_t below; the switch has no default, so an
            // index matching none of its cases, or eUnknownTask, adds nothing.
            for (int aIndex = 0; aIndex <= 7; ++aIndex)
            {
                // A new page is opened before adding whenever the current page's count is a
                // multiple of eight, zero included, so no page ever holds more than eight tasks.
                if (aTaskPage == null || aTaskPage.Count % 8 == 0)
                {
                    aTaskPage = new ObservableCollection<Task_t>();
                    aTasks.Add(aTaskPage);
                }
                TaskType_t aTaskType = (TaskType_t)aIndex;
                switch (aTaskType)
                {
                    case TaskType_t.eUnknownTask:
                        // do not include
                        break;

                    case TaskType_t.eDeviceManagement:
                        // Each task gets a title, a large image loaded from the assembly's
                        // resources by pack URI, a caption, an error title, error text and its
                        // type; the find, geotag, profile and tutorial tasks pass empty error
                        // strings.
                        aTaskPage.Add(new Task_t(Resources.ManageDeviceTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/DeviceManageLarge.png"))
                                                ,Resources.ManageDeviceTaskCaption
                                                ,Resources.ManageDeviceTaskErrorTitle
                                                ,Resources.ManageDeviceTaskError
                                                ,TaskType_t.eDeviceManagement));
                        break;

                    case TaskType_t.eTripPlanner:
                        aTaskPage.Add(new Task_t(Resources.TripPlannerTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/TripPlannerLarge.png"))
                                                ,Resources.TripPlannerTaskCaption
                                                ,Resources.TripPlannnerTaskErrorTitle
                                                ,Resources.TripPlannerTaskError
                                                ,TaskType_t.eTripPlanner));
                        break;

                    case TaskType_t.eCreateAdventure:
                        aTaskPage.Add(new Task_t(Resources.CreateAdvTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/AdventureLarge.png"))
                                                ,Resources.CreateAdvTaskCaption
                                                ,Resources.CreateAdvTaskErrorTitle
                                                ,Resources.CreateAdvTaskError
                                                ,TaskType_t.eCreateAdventure));
                        break;

                    case TaskType_t.eFindAdventure:
                        aTaskPage.Add(new Task_t(Resources.SearchAdvTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/FindAdventureLarge.png"))
                                                ,Resources.SearchAdvTaskCaption
                                                ,String.Empty
                                                ,String.Empty
                                                ,TaskType_t.eFindAdventure));
                        break;

                    case TaskType_t.eDownloadBirdsEye:
                        aTaskPage.Add(new Task_t(Resources.DownloadBETaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/BirdsEyeLarge.png"))
                                                ,Resources.DownloadBETaskCaption
                                                ,Resources.DownloadBETaskErrorTitle
                                                ,Resources.DownloadBETaskError
                                                ,TaskType_t.eDownloadBirdsEye));
                        break;

                    case TaskType_t.eGeoTagPhotos:
                        aTaskPage.Add(new Task_t(Resources.GeoTagTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/GeoTagLarge.png"))
                                                ,Resources.GeoTagTaskCaption
                                                ,String.Empty
                                                ,String.Empty
                                                ,TaskType_t.eGeoTagPhotos));
                        break;

                    case TaskType_t.eCustomizeActivityProfiles:
                        aTaskPage.Add(new Task_t(Resources.CustomizeActProfileTaskTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ActivityProfilesLarge.png"))
                                                 , Resources.CustomizeActProfileTaskCaption
                                                 , String.Empty
                                                 , String.Empty
                                                 , TaskType_t.eCustomizeActivityProfiles));
                        break;

                    case TaskType_t.eViewTutorialVids:
                        aTaskPage.Add(new Task_t(Resources.ViewTutorialVidsTitle,
                                                 new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/TutorialsLarge.png"))
                                                 , Resources.ViewTutorialVidsCaption
                                                 , String.Empty
                                                 , String.Empty
                                                 , TaskType_t.eViewTutorialVids));
                        break;
                }
            }
            // AllTasks must be assigned before the index, because the index setter reads
            // AllTasks[index]. Assigning 0 still fills Tasks and the button flags even though the
            // index already is 0, since the setter runs those lines whatever Set returns; with one
            // page both flags become false (0 > 0 and 0 < 0 both fail).
            AllTasks = aTasks;
            CurrentTaskPageIndex = 0;
            mNoTaskSelection = new Task_t(Resources.NoTaskTitle, 
                                          new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/Application.png")), 
                                          Resources.NoTaskCaption,
                                          string.Empty,
                                          string.Empty,
                                          TaskType_t.eUnknownTask);


            // Created here, unlike the paging and selection commands, which are built in
            // SetupCommands.
            NavigateUrlCommand = new RelayCommand<Uri>(HandleNavigateUrl);
        }

        public async override System.Threading.Tasks.Task Initialize(NavigationAction_t aAction)
        {
            // Sets the shared navigation state for this page: accept is enabled, and its label
            // follows the current selection, or the placeholder's no-task text when none is
            // selected.
            NavService.NavigationState.DoNotShowStartUpShown = true;
            NavService.NavigationState.AcceptEnabled = true;
            NavService.NavigationState.AcceptText = GetTaskSelectionButtonText(SelectedTask.Type);

            // The connection check is awaited last, so this property changes only after the
            // navigation state above is already set.
            this.IsConnectedToInternet = await Common.Utilities.NetworkConnectionUtils_t.IsConnectedToInternet();
        }

        public Task_t FindTask(TaskType_t aType)
        {
            // Linear search over every page; returns the first task of the given type, or null
            // when none matches, as for eUnknownTask.
            foreach (ObservableCollection<Task_t> aTasks in AllTasks)
            {
                foreach(Task_t aTask in aTasks)
                {
                    if (aType == aTask.Type)
                    {
                        return aTask;
                    }
                }
            }
            return null;
        }
        protected override void SetupCommands()
        {
            // Each paging command can run only while its visibility flag is true, which keeps the
            // page index inside 0 to AllTasks.Count - 1.
            NavigateTaskPageBackCommand = new RelayCommand(NavigateTaskPageBack, () =>
            {
                return ShowBackTaskPageButton;
            });

            NavigateTaskPageForwardCommand = new RelayCommand(NavigateTaskPageForward, () =>
            {
                return ShowForwardTaskPageButton;
            });

            SelectItemCommand = new RelayCommand<object>(HandleSelectTask);

            ClearSelectionCommand = new RelayCommand(HandleSelectNoTask);

            // Cancels a pending delayed clear started by ClearSelectionCommand.
            StopSelectionCommand = new RelayCommand(() =>
            {
                mSelectionTimer.Stop();
            });
        }
        private void NavigateTaskPageBack()
        {
            // Reached through NavigateTaskPageBackCommand, whose can-execute check on
            // ShowBackTaskPageButton keeps the result at 0 or more.
            CurrentTaskPageIndex -= 1;
        }
        private void NavigateTaskPageForward()
        {
            // Reached through NavigateTaskPageForwardCommand, whose can-execute check keeps the
            // result below AllTasks.Count.
            CurrentTaskPageIndex += 1;
        }

        private void HandleSelectTask(object aItem)
        {
            // Stopping first cancels a pending clear, so a clear followed within 100 ms by a
            // selection leaves the new task selected. Items that are not Task_t are ignored.
            mSelectionTimer.Stop();
            Task_t aTask = aItem as Task_t;
            if (aTask != null)
            {
                SelectedTask = aTask;
            }
        }

        private void HandleSelectNoTask()
        {
            mSelectionTimer.Stop();
            // The clear is deferred by 100 ms so that a selection or stop arriving right after it
            // can cancel it.
            mSelectionTimer.Interval = TimeSpan.FromMilliseconds(100);
            // When the timer fires, the handler stops it so the clear happens once, then sets
            // SelectedTask to null, which the getter turns into the placeholder.
            mSelectionTimer.Tick += (aSender, aArgs) =>
            {
                mSelectionTimer.Stop();
                SelectedTask = null;
            };
            mSelectionTimer.Start();
        }

        /// <summary>
        /// Maps a task type to the accept button label; eUnknownTask and any unlisted value fall
        /// through to NoTaskButtonText.
        /// </summary>
        private static string GetTaskSelectionButtonText(TaskType_t aTaskType)
        {
            switch (aTaskType)
            {
                case TaskType_t.eDeviceManagement:
                    return Resources.ManageDeviceButtonText;
                case TaskType_t.eTripPlanner:
                    return Resources.TripPlannerButtonText;
                case TaskType_t.eCreateAdventure:
                    return Resources.CreateAdventureButtonText;
                case TaskType_t.eFindAdventure:
                    return Resources.FindAdventureButtonText;
                case TaskType_t.eDownloadBirdsEye:
                    return Resources.DownloadBirdsEyeButtonText;
                case TaskType_t.eGeoTagPhotos:
                    return Resources.GeoTagPhotosButtonText;
                case TaskType_t.eCustomizeActivityProfiles:
                    return Resources.CustomizeActivityProfileButtonText;
                case TaskType_t.eViewTutorialVids:
                    return Resources.VideoTutorialButtonText;
            }
            return Resources.NoTaskButtonText;
        }

        #region Properties

        public ObservableCollection<ObservableCollection<Task_t>> AllTasks
        {
            get
            {
                return mAllTasks;
            }
            set
            {
                Set(AllTasksPropertyName, ref mAllTasks, value);
            }
        }

        public ObservableCollection<Task_t> Tasks
        {
            get
            {
                return mTasks;
            }

            set
            {
                Set(TasksPropertyName, ref mTasks, value);
            }
        }

        public int CurrentTaskPageIndex
        {
            get
            {
                return mCurrentTaskPageIndex;
            }

            set
            {
                // The index must lie in 0 to AllTasks.Count - 1, otherwise the indexer below
                // throws. Example with two pages: setting 1 shows page two, ShowBackTaskPageButton
                // becomes true (1 > 0), and ShowForwardTaskPageButton becomes false (1 < 1 fails).
                Set(CurrentTaskPageIndexPropertyName, ref mCurrentTaskPageIndex, value);
                Tasks = AllTasks[mCurrentTaskPageIndex];
                ShowBackTaskPageButton = (mCurrentTaskPageIndex > 0);
                ShowForwardTaskPageButton = (mCurrentTaskPageIndex < (AllTasks.Count - 1));
            }
        }

        public Task_t SelectedTask
        {
            get
            {
                // A null field is reported as the placeholder, so callers such as Initialize can
                // read SelectedTask.Type without a null check.
                if(mSelectedTask == null)
                {
                    return mNoTaskSelection;
                }
                return mSelectedTask;
            }

            set
            {
                // Set compares against the raw field, so it reports a change from null to a task
                // and back again. The accept text is updated only on a change and is read through
                // the getter; for example, setting null yields the placeholder's eUnknownTask and
                // so NoTaskButtonText.
                if (Set(SelectedTaskPropertyName, ref mSelectedTask, value))
                {
                    NavService.NavigationState.AcceptText = GetTaskSelectionButtonText(SelectedTask.Type);
                }
            }
        }

        public bool ShowBackTaskPageButton
        {
            get
            {
                return mShowBackTaskPageButton;
            }

            set
            {
                Set(ShowBackTaskPageButtonPropertyName, ref mShowBackTaskPageButton, value);
            }
        }

        public bool ShowForwardTaskPageButton
        {
            get
            {
                return mShowForwardTaskPageButton;
            }

            set
            {
                Set(ShowForwardTaskButtonPropertyName, ref mShowForwardTaskPageButton, value);
            }
        }

        public bool IsConnectedToInternet
        {
            get
            {
                return mIsConnectedToInternet;
            }

            set
            {
                Set(IsConnectedToInternetPropertyName, ref mIsConnectedToInternet, value);
            }
        }
        #endregion // Properties

        #region Commands

        public RelayCommand NavigateTaskPageBackCommand
        {
            get;
            private set;
        }

        public RelayCommand NavigateTaskPageForwardCommand
        {
            get;
            private set;
        }

        public RelayCommand<Uri> NavigateUrlCommand
        {
            get;
            set;
        }

        public RelayCommand<object> SelectItemCommand
        {
            get;
            set;
        }

        public RelayCommand ClearSelectionCommand
        {
            get;
            set;
        }

        public RelayCommand StopSelectionCommand
        {
            get;
            set;
        }
        #endregion // Commands
        private void HandleNavigateUrl(Uri aUrl)
        {
            // Hands the URL string to the shell, which opens it with the system's default handler;
            // a null aUrl throws before that.
            System.Diagnostics.Process.Start(aUrl.ToString());
        }
    }
}
