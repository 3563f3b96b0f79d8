using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Dorleren;

namespace AppLifeCycle
{
  unsafe partial class SoftwareUpdateManager_t
  {
    /// <summary>
    /// One queued device update check. It holds the arguments given to CheckForDeviceUpdateAsync
    /// until the request reaches the head of mDeviceRequestList.
    /// </summary>
    private class DeviceRequestInfo_t
    {
      public string DeviceName { get; set; }
      public uint DeviceId { get; set; }
      public string DevicePartNumber { get; set; }
      public int DeviceSoftwareVersion { get; set; }

      public DeviceRequestInfo_t()
      {
      }
    }

    private UpdateModel_t mAppModel;

    private List<DeviceRequestInfo_t> mDeviceRequestList;


    /// <summary>
    /// The model is built on the first call from the application part number in the metadata; every
    /// later call returns that same instance.
    /// </summary>
    public UpdateModel_t Model()
    {
      if (mAppModel == null)
      {
        @base.system.AppMetaData_t* aMetaData = Module1.GetAppMetaData();
        mAppModel = new UpdateModel_t(Module1.ToManagedString(&aMetaData->mPartNumber));
      }
      return mAppModel;
    }

    public void CheckForDeviceUpdateAsync(string aDeviceName, uint aDeviceId, string aPartNumber, int aSoftwareVersion)
    {
      // Queue up the request to check for updates to our device.  We will process them
      // one at a time.  This is because we don't know how to target our device specifically
      // when calling the SoftwareUpdateManager_t::checkForUpdates method.
      DeviceRequestInfo_t aRequest = new DeviceRequestInfo_t();
      aRequest.DeviceName = aDeviceName;
      aRequest.DeviceId = aDeviceId;
      aRequest.DevicePartNumber = aPartNumber;
      aRequest.DeviceSoftwareVersion = aSoftwareVersion;
      // The head of the list is the request in progress, so a count of one after this add means
      // nothing was running before.
      mDeviceRequestList.Add(aRequest);

      // Are we already processing a request?  If not then get this one going...
      if (mDeviceRequestList.Count == 1)
      {
        StartCheckForDeviceUpdate();
      }
    }

    /// <summary>
    /// Starts the model's check, which reports through the Updates events.
    /// </summary>
    public void CheckForUpdates()
    {
      Model().Initialize();
    }

    public void CheckForAndDownloadUpdates()
    {
      StartApplicationCheck(false);
    }

    public void VerifyPreviouslyDownloadedUpdateIsStillNewest()
    {
      StartApplicationCheck(true);
    }

    public bool HasPreviouslyDownloadedUpdate()
    {
      return UpdateIsDownloaded();
    }

    public bool UpdateIsAvailable()
    {
      return mAppSoftwareUpdateManager.Ptr()->GetVersion().Length > 0;
    }

    public bool UpdateIsDownloaded()
    {
      return File.Exists(mAppSoftwareUpdateManager.Ptr()->GetInstaller());
    }

    public string VersionNumber()
    {
      return mAppSoftwareUpdateManager.Ptr()->GetVersion();
    }

    public string ReleaseNotes()
    {
      return Module1.ToManagedString((std.u*)((nint)mAppSoftwareUpdateManager.Ptr() + 24));
    }

    internal bool IsOptionalUpdate()
    {
      return *(byte*)((nint)mAppSoftwareUpdateManager.Ptr() + 72) != 0;
    }

    public bool LaunchInstaller()
    {
      return UpdateIsDownloaded() && Process.Start(mAppSoftwareUpdateManager.Ptr()->GetInstaller()) != null;
    }

    public bool CheckForDeviceUpdate(string aDeviceName, string aPartNumber, int aSoftwareVersion)
    {
      return Dorleren.UpdateServer_t.FindDeviceUpdate(aPartNumber, aSoftwareVersion) != null;
    }

    /// <summary>
    /// Installs the update last found for this unit; the updater found it is kept until the next
    /// device check.
    /// </summary>
    public void UpdateDevice(uint aDeviceID)
    {
      bool aCurrent = mDeviceSoftwareUpdateManager.Ptr() != null;
      upd.SoftwareUpdateManager_t* aManager = aCurrent ? mDeviceSoftwareUpdateManager.Ptr() : mOldDeviceSoftwareUpdateManager.Ptr();
      upd.UpdateObserver_t* aObserver = aCurrent ? mDeviceSoftwareUpdateObserver.Ptr() : mOldDeviceSoftwareUpdateObserver.Ptr();
      if (aManager != null && *(uint*)aObserver == aDeviceID && File.Exists(aManager->GetInstaller()))
      {
        Process.Start(aManager->GetInstaller());
      }
    }

    /// <summary>
    /// The check runs on a worker thread; its result comes back on the caller's thread when that
    /// thread has a message loop.
    /// </summary>
    private static void RunCheck<Result_t>(Func<Result_t> aCheck, Action<Result_t, Exception> aDone)
    {
      SynchronizationContext aContext = SynchronizationContext.Current;
      ThreadPool.QueueUserWorkItem(delegate
      {
        Result_t aResult = default(Result_t);
        Exception aError = null;
        try
        {
          aResult = aCheck();
        }
        catch (Exception aException)
        {
          aError = aException;
        }
        if (aContext != null)
        {
          aContext.Post(delegate { aDone(aResult, aError); }, null);
        }
        else
        {
          aDone(aResult, aError);
        }
      });
    }

    /// <summary>The application checks started: a check's result counts only while no later one has begun (a window's check may end after the next window began its own).</summary>
    private int mApplicationChecks;

    /// <summary>
    /// Asks the server for a release newer than this version. A verify that finds none, or the one
    /// already downloaded, keeps the download; a newer release is downloaded.
    /// </summary>
    private void StartApplicationCheck(bool aVerify)
    {
      int aCheck = ++mApplicationChecks;
      @base.system.AppMetaData_t* aMetaData = Module1.GetAppMetaData();
      string aPartNumber = Module1.ToManagedString(&aMetaData->mPartNumber);
      string aVersion = Module1.ToManagedString(&aMetaData->mVersion);
      string aDownloaded = VersionNumber();
      RunCheck(() => Dorleren.UpdateServer_t.FindUpdate(aPartNumber, aVersion), (aRelease, aError) =>
      {
        if (aCheck != mApplicationChecks)
        {
          return;
        }
        if (aError != null)
        {
          Updates.OnApplicationUpdateError(this, EventArgs.Empty);
        }
        else if (aVerify && (aRelease == null || aRelease.Version == aDownloaded))
        {
          Updates.OnApplicationPreviouslyDownloadedUpdateIsNewest(this, EventArgs.Empty);
        }
        else if (aRelease == null)
        {
          Updates.OnNoApplicationUpdateAvailable(this, EventArgs.Empty);
        }
        else
        {
          StoreUpdate(mAppSoftwareUpdateManager.Ptr(), aRelease);
          Updates.OnApplicationUpdateAvailable(this, EventArgs.Empty);
          string aFolder = Path.Combine(Path.GetDirectoryName(Module1.ErrorManager().LogFilePath()), "Updates");
          RunCheck(() => Dorleren.UpdateServer_t.Download(aRelease, aFolder), (aInstaller, aDownloadError) =>
          {
            if (aCheck != mApplicationChecks)
            {
              return;
            }
            if (aDownloadError != null)
            {
              Updates.OnApplicationUpdateError(this, EventArgs.Empty);
              return;
            }
            Module1.ToNativeString((std.u*)((nint)mAppSoftwareUpdateManager.Ptr() + 48), aInstaller);
            Updates.StoreDownloadedUpdate(aRelease, aInstaller);
            Updates.OnApplicationUpdateDownloaded(this, EventArgs.Empty);
          });
        }
      });
    }

    /// <summary>
    /// Checks the request at the head of the queue with a new updater and observer; those of the
    /// request before are deleted now.
    /// </summary>
    private void StartCheckForDeviceUpdate()
    {
      DeviceRequestInfo_t aRequest = mDeviceRequestList[0];
      mOldDeviceSoftwareUpdateObserver.Reset(null);
      mOldDeviceSoftwareUpdateManager.Reset(null);
      mDeviceSoftwareUpdateManager.Reset(NewManager());
      mDeviceSoftwareUpdateObserver.Reset(NewObserver(aRequest.DeviceId));
      RunCheck(() => Dorleren.UpdateServer_t.FindDeviceUpdate(aRequest.DevicePartNumber, aRequest.DeviceSoftwareVersion), (aRelease, aError) =>
      {
        if (aRelease != null)
        {
          StoreUpdate(mDeviceSoftwareUpdateManager.Ptr(), aRelease);
          Module1.ToNativeString((std.u*)((nint)mDeviceSoftwareUpdateManager.Ptr() + 48), aRelease.Installer);
          Updates.OnDeviceSoftwareUpdateAvailable(this, new DeviceUpdateAvailableEventArgs_t(*(uint*)mDeviceSoftwareUpdateObserver.Ptr(), aRelease.Version, aRelease.Size.ToString()));
          FinishCheckForDeviceUpdate();
        }
        else
        {
          OnDeviceSoftwareUpdateNotAvailable();
        }
      });
    }

    private static upd.SoftwareUpdateManager_t* NewManager()
    {
      upd.SoftwareUpdateManager_t* aManager = (upd.SoftwareUpdateManager_t*)Module1.@new((uint)sizeof(upd.SoftwareUpdateManager_t));
      Module1.ToNativeString((std.u*)aManager, String.Empty);
      Module1.ToNativeString((std.u*)((nint)aManager + 24), String.Empty);
      Module1.ToNativeString((std.u*)((nint)aManager + 48), String.Empty);
      return aManager;
    }

    private static upd.UpdateObserver_t* NewObserver(uint aUnitId)
    {
      upd.UpdateObserver_t* aObserver = (upd.UpdateObserver_t*)Module1.@new((uint)sizeof(upd.UpdateObserver_t));
      *(uint*)aObserver = aUnitId;
      return aObserver;
    }

    private static void StoreUpdate(upd.SoftwareUpdateManager_t* aManager, Dorleren.UpdateServer_t.Release_t aRelease)
    {
      fixed (char* aVersion = aRelease.Version, aNotes = aRelease.ReleaseNotes ?? String.Empty)
      {
        Module1.AssignToWideString((std.u*)aManager, aVersion, (uint)aRelease.Version.Length);
        Module1.AssignToWideString((std.u*)((nint)aManager + 24), aNotes, (uint)(aRelease.ReleaseNotes ?? String.Empty).Length);
      }
      *(byte*)((nint)aManager + 72) = (byte)(aRelease.IsOptional ? 1 : 0);
      *(long*)((nint)aManager + 76) = aRelease.Size;
    }

    public void OnDeviceSoftwareUpdateNotAvailable()
    {
      FinishCheckForDeviceUpdate();
    }

    /// <summary>
    /// Runs when a device check ends. With an empty queue it does nothing, so an extra
    /// not-available notification is ignored.
    /// </summary>
    private void FinishCheckForDeviceUpdate()
    {
      if (mDeviceRequestList.Count > 0)
      {
        // Get rid of the info object for the request we just completed..
        IDisposable aCompletedRequest = mDeviceRequestList[0] as IDisposable;
        if (aCompletedRequest != null) aCompletedRequest.Dispose();
        mDeviceRequestList.RemoveAt(0);

        // Move the allocated user observer and manager to the old ones (which we'll delete the next time
        // we try to allocate something using the device name)...
        mOldDeviceSoftwareUpdateObserver.Reset(mDeviceSoftwareUpdateObserver.Release());
        mOldDeviceSoftwareUpdateManager.Reset(mDeviceSoftwareUpdateManager.Release());

        // Start processing the next request if there's anything still in the queue.
        if (mDeviceRequestList.Count > 0)
        {
          // The finished request was removed first, so the next one is now at index 0 and becomes
          // the request in progress.
          StartCheckForDeviceUpdate();
        }
      }
    }
  }
}
