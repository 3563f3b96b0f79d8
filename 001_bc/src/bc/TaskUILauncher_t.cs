/*
 * Connects the shared task dialog controller to the application. The constructor subscribes five
 * handlers to controller and display group events, and Dispose removes those same five. The Show
 * methods open the dialog with warning flags computed at call time: no data device, detailed map
 * needed, no tracks, and no device that can take JNX data. UpdateWarnings recomputes those flags
 * in the same order when groups change while the dialog is visible. Each launch request is
 * recorded as usage and then turned into its matching application action.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Common;
using Microsoft.Practices.ServiceLocation;
using DeviceInfoUI;
using AppLifeCycle;
using Cli.Infrastructure;
using TaskUI.Controller;
using TaskUI.Model;
using TaskUI.View;
namespace bc
{
	internal partial class TaskUILauncher_t : IDisposable
	{
		private ImportControllerIntf_t mImportController;

		private IWin32Window mParentWindow;

		private delegate void UpdateWarningsDelegate_t();

		public TaskUILauncher_t(ImportControllerIntf_t aImportController, IWin32Window aParentWindow)
		{
			this.mImportController = aImportController;
			this.mParentWindow = aParentWindow;
			// These subscriptions hold a reference to this object from the controller singleton
			// until Dispose removes them.
			TaskUIController_t.Instance.LaunchTask += new TaskUIController_t.LaunchTaskHandler_t(this.HandleLaunchTask);
			TaskUIController_t.Instance.SelectActivityProfile += new TaskUIController_t.SelectActivityProfileHandler_t(this.HandleSelectActivityProfile);
			TaskUIController_t.Instance.ShowAtStartupChanged += new TaskUIController_t.ShowOptionAtStartupHandler_t(this.HandleShowAtStartupChanged);
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
			Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(this.HandleDisplayGroupRemoved);
		}

		private void HandleLaunchTask(TaskType_t aType)
		{
			// Each case records a usage entry before acting. A type not listed here is ignored.
			switch (aType)
			{
			case TaskType_t.eTripPlanner:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "Plan Trip");
				Module1.GetContentPanel().CreateNewTrip();
				break;
			case TaskType_t.eDownloadBirdsEye:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "Download BirdsEye");
				Module1.GetUserDataEditor().CreateBirdsEyeImagery();
				break;
			case TaskType_t.eGeoTagPhotos:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "Geotag Your Photos");
				Module1.ImportMedia(this.mImportController, this.mParentWindow);
				break;
			case TaskType_t.eCustomizeActivityProfiles:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "Customize Activity Profiles");
				Module1.GetUserSettings().ShowActivityProfilesPanel();
				break;
			case TaskType_t.eDeviceManagement:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "Manage Your Device");
				ServiceLocator.Current.GetInstance<DeviceInformation_t>().ShowDeviceInformation(this.mParentWindow, null);
				break;
			case TaskType_t.eViewTutorialVids:
				Analytics.RecordUsageData("basecamp_task_launcher_task_launched", "View Tutorial");
				Module1.StartProcess(Module1.GetApplicationFeatures().TutorialVideosUrl());
				break;
			}
		}

		private unsafe void HandleSelectActivityProfile(ActivityProfileType_t aType)
		{
			// Nothing happens while the value behind IsPurgeRunning is nonzero.
			if (*Module1.IsPurgeRunning((win.ProfileStatus*)Module1.GetActivityProfiles()) != 0)
			{
				return;
			}
			// The dialog reports eProfileUndefined when it closes without a pick: that never
			// changes the profile type; it only calls EnsureDefaultSetting. Other types are passed
			// on as their int value.
			if (aType != ActivityProfileType_t.eProfileUndefined)
			{
				Module1.ChangeActivityProfileType(Module1.GetActivityProfiles(), (int)aType);
				return;
			}
			Module1.EnsureDefaultSetting();
		}

		private void HandleShowAtStartupChanged(bool aShouldShowAtStartup)
		{
			// Only hiding the dialog is recorded. Showing it records nothing.
			if (!aShouldShowAtStartup)
			{
				Analytics.RecordUsageData("basecamp_task_launcher_hided");
			}
			// The setting is written only when it differs, so an unchanged choice causes no write.
			if (Module1.GetUserSettings().ApplicationOptions.DisplayTaskDialogAtStartup != aShouldShowAtStartup)
			{
				Module1.GetUserSettings().ApplicationOptions.DisplayTaskDialogAtStartup = aShouldShowAtStartup;
			}
		}

		private void HandleDisplayGroupRemoved(DisplayGroup_t aDisplayGroup)
		{
			if (TaskUIController_t.Instance.IsVisible())
			{
				// BeginInvoke queues UpdateWarnings on the main window's thread and returns
				// without waiting. The ready-state handler instead calls it directly.
				Module1.GetApplication().MainWindowHandle.BeginInvoke(new UpdateWarningsDelegate_t(this.UpdateWarnings));
			}
		}

		private void HandleDisplayGroupReadyStateChanged(DisplayGroup_t aDisplayGroup)
		{
			if (TaskUIController_t.Instance.IsVisible())
			{
				this.UpdateWarnings();
			}
		}

		public unsafe void ShowAppStartupTaskUI(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint)
		{
			// A profile counts as selected when the current profile id read through the status
			// pointer is nonzero.
			bool vActivityProfileSelected = *Module1.GetCurrentActivityProfileId((win.ps*)Module1.GetActivityProfileStatus()) != 0;
			TaskUIController_t.Instance.ShowAppStartupIntro(aParentWindowHandle, aTargetPoint, NoDorlerenDeviceConnected(), Module1.IsDetailedMapNeeded(), !Module1.HasTracks(), NoBirdsEyeDeviceDetected(), vActivityProfileSelected, Module1.GetUserSettings().ApplicationOptions.DisplayTaskDialogAtStartup);
		}

		public void ShowWelcomeUI(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint)
		{
			TaskUIController_t.Instance.ShowWelcomeUI(aParentWindowHandle, aTargetPoint, NoDorlerenDeviceConnected(), Module1.IsDetailedMapNeeded(), !Module1.HasTracks(), NoBirdsEyeDeviceDetected(), Module1.GetUserSettings().ApplicationOptions.DisplayTaskDialogAtStartup);
		}

		public void ShowTaskSelectionUI(IntPtr aParentWindowHandle, System.Drawing.Point aTargetPoint)
		{
			TaskUIController_t.Instance.ShowTaskSelectionUI(aParentWindowHandle, aTargetPoint, NoDorlerenDeviceConnected(), Module1.IsDetailedMapNeeded(), !Module1.HasTracks(), NoBirdsEyeDeviceDetected(), Module1.GetUserSettings().ApplicationOptions.DisplayTaskDialogAtStartup);
		}

		/// <summary>
		/// Refreshes the alerts of the open task dialog as devices come and go.
		/// </summary>
		private void UpdateWarnings()
		{
			TaskUIController_t.Instance.ConfigureTaskWarnings(NoDorlerenDeviceConnected(), Module1.IsDetailedMapNeeded(), !Module1.HasTracks(), NoBirdsEyeDeviceDetected());
		}

		/// <summary>
		/// Returns false at the first DataDevice_t. An empty device list gives true.
		/// </summary>
		private static bool NoDorlerenDeviceConnected()
		{
			foreach (Device_t vDevice in Module1.GetDeviceManager().Devices)
			{
				if (vDevice is DataDevice_t)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A BirdsEye device is one that the editor can send JNX imagery to, as the download
		/// dialog's device list takes them.
		/// </summary>
		private static bool NoBirdsEyeDeviceDetected()
		{
			// Only data devices are asked about JNX. With no devices, or none that accept JNX, the
			// result is true.
			foreach (Device_t vDevice in Module1.GetDeviceManager().Devices)
			{
				DataDevice_t vDataDevice = vDevice as DataDevice_t;
				if (vDataDevice != null && Module1.GetUserDataEditor().CanSendJnxToDevice(vDataDevice))
				{
					return false;
				}
			}
			return true;
		}

		private void DisposeManaged()
		{
			// Removal with new delegate instances works because delegates on the same target and
			// method compare equal.
			TaskUIController_t.Instance.LaunchTask -= new TaskUIController_t.LaunchTaskHandler_t(this.HandleLaunchTask);
			TaskUIController_t.Instance.SelectActivityProfile -= new TaskUIController_t.SelectActivityProfileHandler_t(this.HandleSelectActivityProfile);
			TaskUIController_t.Instance.ShowAtStartupChanged -= new TaskUIController_t.ShowOptionAtStartupHandler_t(this.HandleShowAtStartupChanged);
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
			Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(this.HandleDisplayGroupRemoved);
		}

		protected virtual void Dispose(bool A_0)
		{
			// Dispose(false) does nothing, since this class holds no native resources.
			if (A_0)
			{
				this.DisposeManaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
