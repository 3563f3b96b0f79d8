using System;
using System.Collections.Generic;

namespace bc
{
unsafe partial class CloudStorageManager_t
   : IDisposable

{
/// <summary>
/// Lock object for the double-checked lazy creation of the singleton.
/// </summary>
static readonly object mSyncLock = new object();
private DisplayGroup_t mGroup;
unsafe private CloudStorageManagerClient_t* mClient;
private readonly Dictionary<string, List<CloudStorageDevice_t>> mDevices;
private static CloudStorageManager_t mInstance;
private bool mIsInitialized;



/// <summary>
/// Made once by Instance: the cloud devices hang under one "Cloud Storage" group, which Initialize
/// registers, and the native client (8 bytes) holds the manager's events in a GC handle at 4,
/// where GetCloudStorageEvents reads them.
/// </summary>
private CloudStorageManager_t()
{
    mDevices = new Dictionary<string, List<CloudStorageDevice_t>>();
    mGroup = new GroupTag_t("Cloud Storage");
    mClient = (CloudStorageManagerClient_t*)Module1.@new(8u);
    Module1.memset(mClient, 0, 8);
    *(int*)((byte*)mClient + 4) = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new CloudStorageManagerEvents_t()));
}

/// <summary>
/// A device found by discovery is kept under its account name and shown as a display group.
/// </summary>
unsafe private void HandleDeviceCreated(App.Core.NativeIntHandle* aDevice)
{
    CloudStorageDevice_t device = new CloudStorageDevice_t(aDevice);
    List<CloudStorageDevice_t> devices;
    if (!mDevices.TryGetValue(device.Username, out devices))
    {
        devices = new List<CloudStorageDevice_t>();
        mDevices.Add(device.Username, devices);
    }
    devices.Add(device);
    Module1.GetDisplayGroupManager().AddDisplayGroup(device, false);
}

unsafe public void Initialize()
{
    Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);
    Module1.GetDisplayGroupManager().DisplayGroupRemoved += HandleDeviceDeleted;

    Module1.GetCloudStorageEvents(mClient).CloudStorageDeviceCreated += HandleDeviceCreated;

    mIsInitialized = true;
    // The flag is set and the handlers are attached before discovery starts, so devices found
    // right away are handled.
    Module1.DiscoverCloudStorageDevices(Module1.GetHostDeviceName());
}

public void DiscoverDevices()
{
    Module1.DiscoverCloudStorageDevices(Module1.GetHostDeviceName());
}

public static CloudStorageManager_t Instance
{
    get
    {
        // Double-checked locking builds the instance at most once, even when several threads ask
        // for it at the same time.
        if (mInstance == null)
        {
            lock (mSyncLock)
            {
                if (mInstance == null)
                {
                    mInstance = new CloudStorageManager_t();
                }
            }
        }
        return mInstance;
    }
}

public DisplayGroup_t Group
{
    get { return mGroup; }
}

private void HandleDeviceDeleted(DisplayGroup_t aDisplayGroup)
{
    // Only removed groups that are cloud devices matter. The username key must exist, or the
    // indexer throws. An empty list removes its key, so no key keeps an empty list.
    CloudStorageDevice_t device = aDisplayGroup as CloudStorageDevice_t;
    if (device != null)
    {
        mDevices[device.Username].Remove(device);
        if (mDevices[device.Username].Count == 0)
        {
            mDevices.Remove(device.Username);
        }
    }
}

protected virtual void Dispose(bool disposing)
{
}

public void Dispose()
{
    Dispose(true);
    GC.SuppressFinalize(this);
}

}
}
