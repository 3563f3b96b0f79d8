/*
 * Keeps one lazily created update manager and the native updater and observer pairs it works with:
 * one pair for the application, one for the device check in progress and one for the device check
 * before it. The constructor allocates the application pair. When the saved settings name a
 * downloaded installer, it also writes that release back into the application updater. Dispose
 * releases all six handles in the reverse of their declaration order, each step in a finally so
 * one failing doesn't stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Dorleren;

namespace AppLifeCycle
{
  unsafe partial class SoftwareUpdateManager_t : IDisposable
  {
    private static readonly object mSyncLock = new object();
    private static SoftwareUpdateManager_t mInstance = null;

    private readonly Interop.UpdateManagerHandle mAppSoftwareUpdateManager;
    private readonly Interop.UpdateObserverHandle mAppSoftwareUpdateObserver;
    private readonly Interop.UpdateManagerHandle mDeviceSoftwareUpdateManager;
    private readonly Interop.UpdateObserverHandle mDeviceSoftwareUpdateObserver;
    /// <summary>
    /// The previous device check's pair is kept so UpdateDevice can still install what that check
    /// found; it is deleted when the next device check starts.
    /// </summary>
    private readonly Interop.UpdateManagerHandle mOldDeviceSoftwareUpdateManager;
    private readonly Interop.UpdateObserverHandle mOldDeviceSoftwareUpdateObserver;

    #region Properties

    /// <summary>
    /// Double-checked: the lock is taken only while no instance exists, and the second test inside
    /// it stops two threads that both saw null from creating two managers.
    /// </summary>
    public static SoftwareUpdateManager_t Instance
    {
      get
      {
        if (mInstance == null)
        {
          lock (mSyncLock)
          {
            if (mInstance == null)
            {
              mInstance = new SoftwareUpdateManager_t();
            }
          }
        }
        return mInstance;
      }
    }

    /// <summary>
    /// Tests without creating, so callers can ask without building a manager.
    /// </summary>
    public static bool InstanceExists
    {
      get
      {
        return (mInstance != null);
      }
    }

    #endregion

    #region SoftwareUpdateManager_t creation

    /// <summary>
    /// An update downloaded in an earlier session is known again from the settings.
    /// </summary>
    private SoftwareUpdateManager_t()
    {
      mAppSoftwareUpdateManager = new Interop.UpdateManagerHandle();
      mAppSoftwareUpdateObserver = new Interop.UpdateObserverHandle();
      mDeviceSoftwareUpdateManager = new Interop.UpdateManagerHandle();
      mDeviceSoftwareUpdateObserver = new Interop.UpdateObserverHandle();
      mOldDeviceSoftwareUpdateManager = new Interop.UpdateManagerHandle();
      mOldDeviceSoftwareUpdateObserver = new Interop.UpdateObserverHandle();
      // The queue must exist before CheckForDeviceUpdateAsync can add to it.
      mDeviceRequestList = new List<DeviceRequestInfo_t>();
      mAppSoftwareUpdateManager.Reset(NewManager());
      // The application observer carries unit id 0; device observers carry the id of the device
      // they check.
      mAppSoftwareUpdateObserver.Reset(NewObserver(0u));
      SoftwareUpdateSettings_t aSettings = Updates.GetSettings().SoftwareUpdate;
      if (!String.IsNullOrEmpty(aSettings.DownloadedInstaller))
      {
        // StoreUpdate writes the saved version, notes and optional flag with a size of 0; the
        // installer path is written by the next line, the same write that follows a finished
        // download.
        StoreUpdate(mAppSoftwareUpdateManager.Ptr(), new Dorleren.UpdateServer_t.Release_t(aSettings.DownloadedVersion, aSettings.DownloadedReleaseNotes, null, aSettings.DownloadedIsOptional, 0));
        Module1.ToNativeString((std.u*)((nint)mAppSoftwareUpdateManager.Ptr() + 48), aSettings.DownloadedInstaller);
      }
    }

    private void Destroy()
    {
    }

    /// <summary>
    /// Called by .NET when the object is to be locked down, typically at program termination.
    /// </summary>
    /// <param name="aNormalDestruction">
    /// Most of the time this param will be true, however if the spurious editor calls the shutdown callback
    /// instead process termination occurs we should not touch any managed objects.  In that case this param
    /// will be false.
    /// </param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aNormalDestruction)
    {
      // When false, nothing is touched, so the native objects are left as they are.
      if (aNormalDestruction)
      {
        try
        {
          Destroy();
        }
        finally
        {
          try
          {
            if (mOldDeviceSoftwareUpdateObserver != null) mOldDeviceSoftwareUpdateObserver.Dispose();
          }
          finally
          {

            try
            {
              if (mOldDeviceSoftwareUpdateManager != null) mOldDeviceSoftwareUpdateManager.Dispose();
            }
            finally
            {
              try
              {
                if (mDeviceSoftwareUpdateObserver != null) mDeviceSoftwareUpdateObserver.Dispose();
              }
              finally
              {

                try
                {
                  if (mDeviceSoftwareUpdateManager != null) mDeviceSoftwareUpdateManager.Dispose();
                }
                finally
                {
                  try
                  {

                    if (mAppSoftwareUpdateObserver != null) mAppSoftwareUpdateObserver.Dispose();
                  }
                  finally
                  {
                    try
                    {
                      if (mAppSoftwareUpdateManager != null) mAppSoftwareUpdateManager.Dispose();
                    }
                    finally
                    {
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }


    #endregion
  }
}
