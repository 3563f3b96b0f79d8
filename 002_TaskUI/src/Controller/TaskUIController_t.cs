/*
 * Runs one modal task dialog under a native parent window and reports the user's choices back
 * through events. Each Show method creates or reuses the window through InitializeTaskUIWindow,
 * which resets the pending task and profile and applies the alert flags. The Show method then asks
 * the view model, found through the application's "TaskUILocator" resource, to open a starting
 * page, and blocks in ShowDialog. While the dialog is open, PerformTask and SetActivityProfile
 * store choices in fields; when the window closes, HandleDialogClosed drops the window and raises
 * LaunchTask and SelectActivityProfile from those fields. After ShowDialog returns, the
 * startup-display flag passed in is compared with the view model's value.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Drawing;
using TaskUI.Model;
using TaskUI.View;
using TaskUI.ViewModel;

namespace TaskUI.Controller
{
  /// <summary>
  /// Process-wide singleton reached through Instance; the private constructor leaves the Lazy field
  /// as the only way to create one.
  /// </summary>
  public sealed class TaskUIController_t
  {
    #region types

    /// <summary>
    /// Handler signatures for the three public events; each carries only the value the host needs
    /// to act on.
    /// </summary>
    public delegate void LaunchTaskHandler_t(TaskType_t aTaskType);
    public delegate void SelectActivityProfileHandler_t(ActivityProfileType_t aProfileType);
    public delegate void ShowOptionAtStartupHandler_t(bool aShouldShowAtStartup);

    #endregion
    #region public properties
    /// <summary>
    /// Lazy&lt;T&gt; in its default thread-safe mode builds the controller on first read, so
    /// concurrent first reads still share one instance.
    /// </summary>
    public static TaskUIController_t Instance
    {
      get
      {
        return mController.Value;
      }
    }
    #endregion

    #region public events
    /// <summary>
    /// Raised from HandleDialogClosed only when a task was picked before the window closed.
    /// </summary>
    public event LaunchTaskHandler_t LaunchTask;
    /// <summary>
    /// Raised on every close while a handler is attached, with eProfileUndefined when no profile
    /// was set during that showing.
    /// </summary>
    public event SelectActivityProfileHandler_t SelectActivityProfile;
    /// <summary>
    /// Raised after the dialog returns, only when the user's startup choice differs from the value
    /// passed in.
    /// </summary>
    public event ShowOptionAtStartupHandler_t ShowAtStartupChanged;
    #endregion

    #region public methods

    /// <summary>
    /// Opens straight on the task list and returns only after the window has closed.
    /// </summary>
    public void ShowTaskSelectionUI(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint, bool aNoDorlerenDeviceConnected, bool aDetailedMapNeeded, bool aNoTrackDetected, bool aNoBirdsEyeDeviceDetected, bool aShowTaskDialogAtStartup)
    {
      InitializeTaskUIWindow(aParentWindowHandle, aTargetPoint, aNoDorlerenDeviceConnected, aDetailedMapNeeded, aNoTrackDetected, aNoBirdsEyeDeviceDetected);
      SelectTaskSelectionPage(aShowTaskDialogAtStartup);
      mTaskUIWindow.ShowDialog();
      CheckShowTaskAtStartupChanged(aShowTaskDialogAtStartup);
    }

    /// <summary>
    /// Same sequence as ShowTaskSelectionUI, but the dialog starts on the intro page.
    /// </summary>
    public void ShowWelcomeUI(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint, bool aNoDorlerenDeviceConnected, bool aDetailedMapNeeded, bool aNoTrackDetected, bool aNoBirdsEyeDeviceDetected, bool aShowTaskDialogAtStartup)
    {
      InitializeTaskUIWindow(aParentWindowHandle, aTargetPoint, aNoDorlerenDeviceConnected, aDetailedMapNeeded, aNoTrackDetected, aNoBirdsEyeDeviceDetected);
      SelectIntroPage(aShowTaskDialogAtStartup);
      mTaskUIWindow.ShowDialog();
      CheckShowTaskAtStartupChanged(aShowTaskDialogAtStartup);
    }

    /// <summary>
    /// A startup caller passes aActivityProfileSelected false to send the user through profile
    /// selection first; with true the profile page is skipped and the intro page opens.
    /// </summary>
    public void ShowAppStartupIntro(IntPtr aParentWindowHandle,
                                    System.Drawing.Point aTargetPoint,
                                    bool aNoDorlerenDeviceConnected,
                                    bool aDetailedMapNeeded,
                                    bool aNoTrackDetected,
                                    bool aNoBirdsEyeDeviceDetected,
                                    bool aActivityProfileSelected,
                                    bool aShowTaskDialogAtStartup)
    {
      InitializeTaskUIWindow(aParentWindowHandle, aTargetPoint, aNoDorlerenDeviceConnected, aDetailedMapNeeded, aNoTrackDetected, aNoBirdsEyeDeviceDetected);

      if (aActivityProfileSelected)
      {
        SelectIntroPage(aShowTaskDialogAtStartup);
      }
      else
      {
        SelectActivityProfilePage(aShowTaskDialogAtStartup);
      }

      mTaskUIWindow.ShowDialog();

      CheckShowTaskAtStartupChanged(aShowTaskDialogAtStartup);
    }

    /// <summary>
    /// Hides without closing, so the window object and its Closed handler remain; the next Show
    /// call reuses that window and no events fire here.
    /// </summary>
    public void HideTaskUI()
    {
      if (mTaskUIWindow != null)
      {
        mTaskUIWindow.Hide();
      }
    }

    public bool IsVisible()
    {
      return (mTaskUIWindow != null && mTaskUIWindow.IsVisible);
    }

    /// <summary>
    /// Closing here runs HandleDialogClosed, so pending LaunchTask and SelectActivityProfile events
    /// can fire during shutdown; settings are saved whether or not a window existed.
    /// </summary>
    public void Shutdown()
    {
      if (mTaskUIWindow != null)
      {
        mTaskUIWindow.Close();
      }

      Properties.Settings.Default.Save();
    }

    /// <summary>
    /// The choice is stored before closing because HandleDialogClosed reads mTaskToPerform when the
    /// window's Closed event fires.
    /// </summary>
    public void PerformTask(TaskType_t aType)
    {
      mTaskToPerform = aType;
      mTaskUIWindow.Close();
    }

    /// <summary>
    /// Only stores the profile; listeners receive it when the window closes.
    /// </summary>
    public void SetActivityProfile(ActivityProfileType_t aType)
    {
      mSelectedActivity = aType;
    }

    /// <summary>
    /// Maps each flag onto the ShowAlert of one task found by type: device management, trip
    /// planner, create adventure and Bird's Eye download. Does nothing while no window exists, and
    /// a task missing from the view model is skipped. Example: aDetailedMapNeeded true turns on the
    /// trip planner alert, while each other task follows its own flag.
    /// </summary>
    public void ConfigureTaskWarnings(bool aNoDorlerenDeviceConnected, bool aDetailedMapNeeded, bool aNoTrackDetected, bool aNoBirdsEyeDeviceDetected)
    {
      if (mTaskUIWindow != null)
      {
        ViewModelLocator locator = Application.Current.Resources["TaskUILocator"] as ViewModelLocator;
        if (locator != null)
        {
          TaskSelectionViewModel_t aTaskUIViewModel = locator.TaskSelectionViewModel;
          if (aTaskUIViewModel != null)
          {
            Task_t manageDeviceTask = aTaskUIViewModel.FindTask(TaskType_t.eDeviceManagement);
            Task_t tripPlannerTask = aTaskUIViewModel.FindTask(TaskType_t.eTripPlanner);
            Task_t createAdventureTask = aTaskUIViewModel.FindTask(TaskType_t.eCreateAdventure);
            Task_t birdsEyeTask = aTaskUIViewModel.FindTask(TaskType_t.eDownloadBirdsEye);
            if (manageDeviceTask != null)
            {
              manageDeviceTask.ShowAlert = aNoDorlerenDeviceConnected;
            }

            if (tripPlannerTask != null)
            {
              tripPlannerTask.ShowAlert = aDetailedMapNeeded;
            }

            if (createAdventureTask != null)
            {
              createAdventureTask.ShowAlert = aNoTrackDetected;
            }

            if (birdsEyeTask != null)
            {
              birdsEyeTask.ShowAlert = aNoBirdsEyeDeviceDetected;
            }
          }
        }
      }
    }

    #endregion

    #region private helper methods
    private TaskUIController_t()
    {
      // nothing to do
    }

    /// <summary>
    /// Unhooks itself and clears mTaskUIWindow before raising events, so a handler that calls a
    /// Show method gets a freshly built window.
    /// </summary>
    private void HandleDialogClosed(object sender, EventArgs e)
    {
      mTaskUIWindow.Closed -= HandleDialogClosed;
      mTaskUIWindow = null;
      if (mTaskToPerform != TaskType_t.eUnknownTask)
      {
        LaunchTask(mTaskToPerform);
      }
      if (SelectActivityProfile != null)
      {
        SelectActivityProfile(mSelectedActivity);
      }
    }

    /// <summary>
    /// A window that still exists, for example one only hidden, is reused with its first owner and
    /// position; only a newly built window takes aParentWindowHandle and aTargetPoint.
    /// </summary>
    private void InitializeTaskUIWindow(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint, bool aNoDorlerenDeviceConnected, bool aDetailedMapNeeded, bool aNoTrackDetected, bool aNoBirdsEyeDeviceDetected)
    {
      if (mTaskUIWindow == null)
      {
        mTaskUIWindow = new TaskShellWindow_t();
        // Makes the native parent window the owner of this WPF window, so the dialog stays above
        // that window.
        WindowInteropHelper windowInteropHelper = new WindowInteropHelper(mTaskUIWindow);
        windowInteropHelper.Owner = aParentWindowHandle;
        mTaskUIWindow.TargetLocationLeft = aTargetPoint.X;
        mTaskUIWindow.TargetLocationTop = aTargetPoint.Y;
        mTaskUIWindow.Closed += HandleDialogClosed;
      }
      // Reset on every showing so a choice from an earlier dialog is not raised again on the next
      // close.
      mTaskToPerform = TaskType_t.eUnknownTask;
      mSelectedActivity = ActivityProfileType_t.eProfileUndefined;
      // Runs after the window exists because ConfigureTaskWarnings does nothing while
      // mTaskUIWindow is null.
      ConfigureTaskWarnings(aNoDorlerenDeviceConnected, aDetailedMapNeeded, aNoTrackDetected, aNoBirdsEyeDeviceDetected);
    }

    private void SelectTaskSelectionPage(bool aShowTaskDialogAtStartup)
    {
      TaskUIViewModel_t viewModel = GetTaskUIViewModel();
      if (viewModel != null)
      {
        viewModel.ShowTaskSelectionPage(aShowTaskDialogAtStartup);
      }
    }

    private void SelectIntroPage(bool aShowTaskDialogAtStartup)
    {
      TaskUIViewModel_t viewModel = GetTaskUIViewModel();
      if (viewModel != null)
      {
        viewModel.ShowIntroPage(aShowTaskDialogAtStartup);
      }
    }

    private void SelectActivityProfilePage(bool aShowTaskDialogAtStartup)
    {
      TaskUIViewModel_t viewModel = GetTaskUIViewModel();
      if (viewModel != null)
      {
        viewModel.ShowActivityProfileSelectionPage(aShowTaskDialogAtStartup);
      }
    }

    /// <summary>
    /// Returns null when the locator resource is missing; each caller then skips its step without
    /// error.
    /// </summary>
    private TaskUIViewModel_t GetTaskUIViewModel()
    {
      ViewModelLocator locator = Application.Current.Resources["TaskUILocator"] as ViewModelLocator;
      if (locator != null)
      {
        return locator.TaskUIViewModel;
      }
      return null;
    }

    /// <summary>
    /// Example: called with true, the user cleared the option so the view model reports false; the
    /// values differ and the event carries false. Equal values raise nothing.
    /// </summary>
    private void CheckShowTaskAtStartupChanged(bool aShowTaskDialogAtStartup)
    {
      TaskUIViewModel_t viewModel = GetTaskUIViewModel();
      if (viewModel != null && aShowTaskDialogAtStartup != viewModel.DisplayTaskDialogAtStartup)
      {
        ShowAtStartupChanged(viewModel.DisplayTaskDialogAtStartup);
      }
    }

    #endregion
    #region private data
    /// <summary>
    /// Null whenever no dialog exists; set in InitializeTaskUIWindow and cleared in
    /// HandleDialogClosed.
    /// </summary>
    private TaskShellWindow_t mTaskUIWindow;
    private TaskType_t mTaskToPerform;
    private ActivityProfileType_t mSelectedActivity;


    private static readonly Lazy<TaskUIController_t> mController = new Lazy<TaskUIController_t>(() => new TaskUIController_t());

    #endregion
  }
}
