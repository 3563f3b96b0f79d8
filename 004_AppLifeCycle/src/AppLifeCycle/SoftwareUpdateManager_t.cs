using System;
using System.Collections.Generic;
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
