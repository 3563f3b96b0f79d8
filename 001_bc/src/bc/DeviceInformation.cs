/*
 * Keeps a device-information dialog in step with the connected devices, which are tracked through
 * Windows device-change broadcasts and a polling drive search. DeviceManager_t keeps devices found
 * by two finders in separate source lists and rebuilds one combined list whenever a device is
 * removed. It places each device under a display group per device id and raises DeviceArrived and
 * DeviceRemoved. DeviceInformation_t fills the dialog from Module1's unique data devices, listens
 * to the manager only while the dialog is open, and refreshes a device's entry after its
 * SendFinished. The NativeInterop handles hold a native pointer: Dispose(true) runs
 * DisposeImplementation_t, and the other path runs BaseDestruct.
 */
namespace bc
{
  using System;
  using System.Runtime.InteropServices;
  using DeviceInfoUI.Controller;
  using Microsoft.Practices.ServiceLocation;
  using C5 = global::System.Collections.Generic;

  internal partial class DeviceInformation_t : IDisposable
  {
    /// <summary>
    /// Devices shown in the dialog. AddDevice admits a device only if neither the same object nor a
    /// device matched by Module1.ContainsSameDevice is already here, so a device reported twice is
    /// listed once.
    /// </summary>
    public C5.List<bc.DataDevice_t> mDevices;
    /// <summary>
    /// Resolved from the service locator. Its three events stay subscribed for the object's whole
    /// life and are dropped only in DisposeImplementation_t.
    /// </summary>
    private DeviceInfoUIController_t mController;

    public DeviceInformation_t()
    {
      mDevices = new C5.List<bc.DataDevice_t>();
      mController = ServiceLocator.Current.GetInstance<DeviceInfoUIController_t>();
      mController.EditDeviceTransferSettings += HandleEditDeviceTransferSettings;
      mController.UpdateDevice += HandleUpdateDevice;
      mController.DialogClosed += HandleDialogClosed;
    }

    /// <summary>
    /// A null group falls back to the current selection. If no tag with a device is found, the
    /// first child group tag is used; with none at all, nothing is shown. The dialog opens before
    /// devices are added, so AddDeviceInfo has a target, and the tag's device is preselected
    /// afterwards.
    /// </summary>
    public void ShowDeviceInformation(System.Windows.Forms.IWin32Window aParent, bc.DisplayGroup_t aDisplayGroup)
    {
      aDisplayGroup ??= Module1.GetSelection().SelectedDisplayGroup();
      bc.GroupTag_t groupTag = Module1.FindGroupTagForDisplay(aDisplayGroup);
      if ((groupTag is null) || ((groupTag.Device) is null))
        groupTag = Module1.GetFirstChildGroupTag();
      if (groupTag is not null)
      {
        bc.DataDevice_t device;
        C5.List<bc.DataDevice_t> devices = Module1.GetUniqueDataDevices();
        IntPtr handle = aParent.Handle;
        mController.ShowDeviceInfo(handle);
        foreach (var current in devices)
        {
          device = current;
          AddDevice(device);
        }
        if (groupTag.Device is not null)
        {
          mController.SelectDevice(Module1.BuildUniqueDeviceId(groupTag.Device));
        }
        // Hooked on each showing and unhooked in HandleDialogClosed, so the dialog follows
        // arrivals and removals only while it is open.
        Module1.GetDeviceManager().DeviceArrived += HandleDeviceArrived;
        Module1.GetDeviceManager().DeviceRemoved += HandleDeviceRemoved;
      }
    }

    /// <summary>
    /// Every listed device whose unit id equals aUnitId gets its update shown. Devices without a
    /// unit id are skipped, and no match does nothing.
    /// </summary>
    private void HandleUpdateDevice(uint aUnitId)
    {
      bc.DataDevice_t device;
      foreach (var current in mDevices)
      {
        device = current;
        if (device.HasUnitId && (device.UnitId() == aUnitId))
        {
          Module1.ShowDeviceUpdate(device);
        }
      }
    }

    /// <summary>
    /// A null unit id is passed on unchanged to the transfer panel.
    /// </summary>
    private void HandleEditDeviceTransferSettings(uint? aUnitId) => Module1.GetUserSettings().ShowDeviceTransferPanel(aUnitId);

    /// <summary>
    /// Undoes what ShowDeviceInformation set up. The controller subscriptions stay in place, so the
    /// dialog can be shown again later.
    /// </summary>
    private void HandleDialogClosed()
    {
      Module1.GetDeviceManager().DeviceArrived -= HandleDeviceArrived;
      Module1.GetDeviceManager().DeviceRemoved -= HandleDeviceRemoved;
      ReleaseDevices();
    }

    private void ReconfigureDevice(bc.DataDevice_t aDevice) => mController.ConfigureDeviceInfo(Module1.BuildDeviceInfo(aDevice));

    /// <summary>
    /// Senders that are not data devices are not released, but the count check still runs, closing
    /// the dialog once no device is listed.
    /// </summary>
    private void HandleDeviceRemoved(object aSender, System.EventArgs aArgs)
    {
      bc.DataDevice_t device = aSender as DataDevice_t;
      if (device is not null)
        ReleaseDevice(device);
      if (mDevices.Count < 1)
        mController.CloseDeviceInfo();
    }

    /// <summary>
    /// Only data devices are taken, and the same two duplicate checks that AddDevice repeats are
    /// tried first.
    /// </summary>
    private void HandleDeviceArrived(object aSender, System.EventArgs aArgs)
    {
      bc.DataDevice_t device = aSender as DataDevice_t;
      if ((device is not null) && (!mDevices.Contains(device)) && (!Module1.ContainsSameDevice(device, mDevices)))
        AddDevice(device);
    }

    /// <summary>
    /// Rebuilds the dialog entry of a listed device once its send finishes, so the shown info
    /// matches the device after the transfer. Groups that are not listed data devices are ignored.
    /// </summary>
    private void HandleDeviceSendFinished(bc.DisplayGroup_t aDisplayGroup)
    {
      if (((aDisplayGroup) as DataDevice_t) is bc.DataDevice_t device && mDevices.Contains(device))
      {
        mController.ConfigureDeviceInfo(Module1.BuildDeviceInfo(device));
      }
    }

    /// <summary>
    /// Unsubscribes each device before clearing, so devices that outlive the dialog no longer call
    /// back into it.
    /// </summary>
    private void ReleaseDevices()
    {
      foreach(var device in mDevices)
      {
        device.SendFinished -= HandleDeviceSendFinished;
      }
      mDevices.Clear();
    }

    /// <summary>
    /// Does nothing for an unlisted device, so a removal report for an unknown device leaves the
    /// dialog untouched.
    /// </summary>
    private void ReleaseDevice(bc.DataDevice_t aDevice)
    {
      if (mDevices.Contains(aDevice))
      {
        aDevice.SendFinished -= HandleDeviceSendFinished;
        mController.RemoveDeviceInfo(Module1.BuildUniqueDeviceId(aDevice));
        mDevices.Remove(aDevice);
      }
    }

    /// <summary>
    /// Listing, showing and subscribing happen together, so ReleaseDevice can undo all three for
    /// any listed device.
    /// </summary>
    private void AddDevice(bc.DataDevice_t aDevice)
    {
      if ((!mDevices.Contains(aDevice)) && (!Module1.ContainsSameDevice(aDevice, mDevices)))
      {
        mDevices.Add(aDevice);
        mController.AddDeviceInfo(Module1.BuildDeviceInfo(aDevice));
        aDevice.SendFinished += HandleDeviceSendFinished;
      }
    }

    /// <summary>
    /// Leaves the controller and the device manager and lets go of the listed devices.
    /// </summary>
    private void DisposeImplementation_t()
    {
      mController.EditDeviceTransferSettings -= HandleEditDeviceTransferSettings;
      mController.UpdateDevice -= HandleUpdateDevice;
      mController.DialogClosed -= HandleDialogClosed;
      Module1.GetDeviceManager().DeviceArrived -= HandleDeviceArrived;
      Module1.GetDeviceManager().DeviceRemoved -= HandleDeviceRemoved;
      ReleaseDevices();
    }

    /// <summary>
    /// With aDisposing false nothing is done, since all teardown here is unsubscribing managed
    /// events.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
    {
      if (aDisposing)
      {
        DisposeImplementation_t();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
namespace NativeInterop
{
  using System;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  internal unsafe partial class CardInstallHandle : IDisposable
  {
    private unsafe static readonly void* mcFinalizedPtr = (void*)-1;
    /// <summary>
    /// The native object this handle wraps; it may be null, as DeviceManager_t constructs one with
    /// null.
    /// </summary>
    private unsafe bc.CardInstall_t* mPtr;

    /// <summary>
    /// On .NET Framework this attribute lets the method handle corrupted-state exceptions raised by
    /// native teardown. Explicit disposal runs DisposeImplementation_t, while the finalizer path
    /// (aDisposing false) runs BaseDestruct.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
    {
      if (aDisposing)
      {
        DisposeImplementation_t();
      }
      else
      {
        BaseDestruct();
      }
    }

    public unsafe void Dispose()
    {
      Dispose(true);
      // Suppressing finalization after the disposing path keeps BaseDestruct from running a second
      // teardown.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Stores the given pointer as is; null yields an empty handle.
    /// </summary>
    public unsafe CardInstallHandle(bc.CardInstall_t* p)
    {
      mPtr = p;
    }

    /// <summary>
    /// Resets to a null pointer through the overload that takes a pointer.
    /// </summary>
    public unsafe void Reset() => Reset(null);
  }

  internal unsafe partial class GpiFileTransferHandle : IDisposable
  {
    private unsafe static readonly void* mcFinalizedPtr = (void*)-1;
    private unsafe bc.GpiFileTransfer_t* mPtr;

    /// <summary>
    /// Same split as CardInstallHandle: DisposeImplementation_t when disposing explicitly,
    /// BaseDestruct on the finalizer path.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
    {
      if (aDisposing)
      {
        DisposeImplementation_t();
      }
      else
      {
        BaseDestruct();
      }
    }

    public unsafe void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Always starts empty, unlike CardInstallHandle, which takes a pointer.
    /// </summary>
    public unsafe GpiFileTransferHandle()
    {
      mPtr = null;
    }

    public unsafe void Reset() => Reset(null);
  }
}
namespace bc
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using RichClientExperience;

  internal partial class DeviceManager_t : NativeInterop.Singleton_t<DeviceManager_t>, IDisposable
  {
    /// <summary>
    /// Windows WM_DEVICECHANGE wParam codes for a device arrival and a completed removal.
    /// HandleDeviceBroadcastMessage ignores every other code.
    /// </summary>
    private const int DBT_DEVICEARRIVAL = 0x8000;
    private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

    /// <summary>
    /// Backing delegates for the two events. They are written only inside the synchronized
    /// accessors and are read once into a local before being invoked.
    /// </summary>
    private EventHandler DeviceArrivalEvent;
    private EventHandler DeviceRemovedEvent;
    /// <summary>
    /// Display group of each physical device, keyed by DeviceId. Devices with a null id share one
    /// key.
    /// </summary>
    private IDictionary<string, DisplayGroup_t> mGroups;
    /// <summary>
    /// Union of the source lists. AddFoundDevice appends to it directly, and OnDeviceRemoved
    /// rebuilds it from mFileDevices, mUsbGpsDevices, mTimerDevices and mMtpDevices.
    /// </summary>
    private List<Device_t> mDevices;
    private List<Device_t> mFileDevices;
    /// <summary>
    /// Keyed by a unique id; RemoveDevice finds a device's key by reference comparison.
    /// </summary>
    private IDictionary<string, Device_t> mUsbGpsDevices;
    private List<Device_t> mTimerDevices;
    private List<Device_t> mMtpDevices;
    private DisplayGroup_t mGroup;
    /// <summary>
    /// Stopped on every tick and restarted only when the drive search completes, so polls are
    /// spaced 2000 ms after each search ends.
    /// </summary>
    private Timer mTimer;
    private IList<string> mMapsFromFile;
    private IList<string> mBaseMapsFromFile;
    private TimerDeviceFinder_t mTimerDeviceFinder;
    private MtpDeviceFinder_t mMtpDeviceFinder;
    /// <summary>
    /// Disposed last in Dispose(true), after mGpiFileWorker, each inside its own finally block.
    /// </summary>
    private readonly NativeInterop.CardInstallHandle mCardMapWorker;
    private readonly NativeInterop.GpiFileTransferHandle mGpiFileWorker;
    private UnitInfoClient_t mUnitInfoClient;
    /// <summary>
    /// Map devices whose preloaded-map update info has been requested, keyed by unit id, so a unit
    /// is not asked again while an answer is pending.
    /// </summary>
    private Dictionary<uint, Device_t> mRequestedDevices;

    private void DisposeImplementation_t()
    {
    }

    /// <summary>
    /// Built once by Singleton_t: the device lists start empty, the devices hang under one
    /// "Devices" group, and the finders run when Initialize hooks up the poll timer.
    /// </summary>
    private unsafe DeviceManager_t()
    {
      mGroups = new Dictionary<string, DisplayGroup_t>();
      mDevices = new List<Device_t>();
      mFileDevices = new List<Device_t>();
      mUsbGpsDevices = new Dictionary<string, Device_t>();
      mTimerDevices = new List<Device_t>();
      mMtpDevices = new List<Device_t>();
      mRequestedDevices = new Dictionary<uint, Device_t>();
      mGroup = new GroupTag_t("Devices");
      mTimer = new Timer();
      mTimerDeviceFinder = new TimerDeviceFinder_t();
      mMtpDeviceFinder = new MtpDeviceFinder_t();
      mCardMapWorker = new NativeInterop.CardInstallHandle(null);
      mGpiFileWorker = new NativeInterop.GpiFileTransferHandle();
      mUnitInfoClient = new UnitInfoClient_t();
    }

    private void AbortPendingTask(Device_t aDevice)
    {
      aDevice.AbortPendingTasks();
    }

    /// <summary>
    /// A group left with no devices under it is dropped from the device groups and the display.
    /// </summary>
    private void RemoveEmptyGroups(GroupTag_t aGroup)
    {
      if (aGroup == null || aGroup.Children.Count != 0)
        return;
      // Keys are collected first and removed afterwards, because removing from mGroups while
      // enumerating it would throw. The same group may sit under more than one key.
      List<string> keys = new List<string>();
      foreach (var entry in mGroups)
      {
        if (ReferenceEquals(entry.Value, aGroup))
          keys.Add(entry.Key);
      }
      foreach (string key in keys)
        mGroups.Remove(key);
      Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(aGroup);
    }

    /// <summary>
    /// A found device goes under the group of its physical device (made on first sight), is
    /// shown and initialized (a data device reads its data), checked for the express offer when
    /// it holds maps, and announced.
    /// </summary>
    private void AddFoundDevice(Device_t aDevice, List<Device_t> aSource)
    {
      aSource.Add(aDevice);
      mDevices.Add(aDevice);
      DataDevice_t dataDevice = aDevice as DataDevice_t;
      // A null DeviceId maps to the same key as every other null id, so all such devices share one
      // group.
      string key = aDevice.DeviceId ?? string.Empty;
      DisplayGroup_t group;
      // Only a data device can create a group. Any other device without an existing group is shown
      // with no parent set.
      if (!mGroups.TryGetValue(key, out group) && dataDevice != null)
      {
        group = new GroupTag_t(dataDevice);
        mGroups.Add(key, group);
        Module1.GetDisplayGroupManager().AddDisplayGroup(group, false);
      }
      if (group != null)
        aDevice.SetParent(group);
      Module1.GetDisplayGroupManager().AddDisplayGroup(aDevice, false);
      aDevice.Initialize();
      MapDevice_t mapDevice = aDevice as MapDevice_t;
      if (mapDevice != null)
        CheckDorlerenExpressEligibility(mapDevice);
      // Raised last, so handlers such as the dialog receive a device that is already grouped,
      // displayed and initialized.
      raise_DeviceArrived(aDevice, EventArgs.Empty);
    }

    /// <summary>
    /// Joins all messages into one warning box; a null or empty list shows nothing.
    /// </summary>
    private static void ShowSearchErrors(List<string> aErrorMessages)
    {
      if (aErrorMessages != null && aErrorMessages.Count > 0)
        MessageBox.Show(string.Join(Environment.NewLine, aErrorMessages), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Drive scan done: devices on drives or ids that went away are removed, new ones added, and
    /// the poll timer that the tick stopped runs again.
    /// </summary>
    private void HandleSearchComplete(object aSender, EventArgs aArgs)
    {
      HashSet<char> removedLetters = mTimerDeviceFinder.RemovedDriveLetters;
      HashSet<string> removedIds = mTimerDeviceFinder.RemovedDeviceIds;
      // Iterates a copy because RemoveDevice takes devices out of mTimerDevices. For example, a
      // volume prefix starting with 'e' matches a removed letter 'E' after upper-casing.
      foreach (Device_t device in new List<Device_t>(mTimerDevices))
      {
        bool driveGone = removedLetters != null && device.HasVolumePrefix && device.VolumePrefix.Length > 0 && removedLetters.Contains(char.ToUpperInvariant(device.VolumePrefix[0]));
        bool idGone = removedIds != null && removedIds.Contains(device.DeviceId ?? string.Empty);
        if (driveGone || idGone)
          RemoveDevice(device);
      }
      foreach (Device_t device in mTimerDeviceFinder.AddedDevices)
        AddFoundDevice(device, mTimerDevices);
      ShowSearchErrors(mTimerDeviceFinder.ErrorMessages);
      mTimer.Start();
    }

    /// <summary>
    /// Same flow as HandleSearchComplete, but devices are matched only by PnP storage id. The timer
    /// is not restarted here, because only the drive search controls it.
    /// </summary>
    private void HandleMtpSearchComplete(object aSender, EventArgs aArgs)
    {
      HashSet<string> removedIds = mMtpDeviceFinder.RemovedPnpStorageIds;
      foreach (Device_t device in new List<Device_t>(mMtpDevices))
      {
        if (removedIds != null && removedIds.Contains(device.DeviceId ?? string.Empty))
          RemoveDevice(device);
      }
      foreach (Device_t device in mMtpDeviceFinder.AddedDevices)
        AddFoundDevice(device, mMtpDevices);
      ShowSearchErrors(mMtpDeviceFinder.ErrorMessages);
    }

    /// <summary>
    /// Shows the map file path and the native error code in a warning box.
    /// </summary>
    private unsafe void HandleMapReadError(Standard.NativeString* aMapFile, uint aErrorCode)
    {
      MessageBox.Show(string.Format("The map file {0} could not be read (error {1}).", Module1.ToManagedString(aMapFile), aErrorCode), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// The answer for a unit ends its request, so the unit may be asked about again later.
    /// </summary>
    private void HandleDevicePreloadedMapUpdateInfoFetched(uint aUnitId, bool aUpdateAvailable)
    {
      mRequestedDevices.Remove(aUnitId);
    }

    /// <summary>
    /// A volume arriving or going away starts both searches; their results add or remove devices.
    /// </summary>
    private unsafe void HandleDeviceArrival(void* aBroadcastHeader)
    {
      mTimerDeviceFinder.StartSearch();
      if (mMtpDeviceFinder is not null)
        mMtpDeviceFinder.StartSearch();
    }

    /// <summary>
    /// Handled exactly like an arrival; the finders' results decide which devices left.
    /// </summary>
    private unsafe void HandleDeviceRemoval(void* aBroadcastHeader)
    {
      mTimerDeviceFinder.StartSearch();
      if (mMtpDeviceFinder is not null)
        mMtpDeviceFinder.StartSearch();
    }

    /// <summary>
    /// Covers every source, since mDevices holds every found device.
    /// </summary>
    public void AbortPendingTasks()
    {
      foreach (Device_t device in mDevices)
        AbortPendingTask(device);
    }

    public unsafe void Initialize()
    {
      // Counts from each restart, which happens at the end of a drive search.
      mTimer.Interval = 2000;
      mTimer.Tick += HandleTimerTick;
      mTimerDeviceFinder.SearchComplete += HandleSearchComplete;
      if (mMtpDeviceFinder is not null)
        mMtpDeviceFinder.SearchComplete += HandleMtpSearchComplete;
      // The root "Devices" group is added to the display before any device can be found.
      Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);
      Module1.GetMapManager().MapError += HandleMapReadError;
      mUnitInfoClient.DevicePreloadedMapUpdateInfoFetched += HandleDevicePreloadedMapUpdateInfoFetched;
      // The first tick runs the first drive search, whose end starts the timer again.
      mTimer.Start();
    }

    /// <summary>
    /// Stops at the first device with a pending transfer; an empty list gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasPendingTransfersToDevice()
    {
      foreach (Device_t device in mDevices)
      {
        if (device.HasPendingTransfersToDevice)
          return true;
      }
      return false;
    }

    /// <summary>
    /// OnDeviceRemoved runs once for each source list the device is found in. A device in none of
    /// these lists is left alone.
    /// </summary>
    public void RemoveDevice(Device_t aDeviceToBeRemoved)
    {
      string uniqueId = string.Empty;
      foreach (var entry in mUsbGpsDevices)
      {
        if (ReferenceEquals(entry.Value, aDeviceToBeRemoved))
        {
          uniqueId = entry.Key;
          break;
        }
      }
      if (!string.IsNullOrEmpty(uniqueId))
      {
        mUsbGpsDevices.Remove(uniqueId);
        OnDeviceRemoved(aDeviceToBeRemoved);
      }
      if (mTimerDevices.Contains(aDeviceToBeRemoved))
      {
        mTimerDevices.Remove(aDeviceToBeRemoved);
        OnDeviceRemoved(aDeviceToBeRemoved);
      }
      if (mMtpDevices.Contains(aDeviceToBeRemoved))
      {
        mMtpDevices.Remove(aDeviceToBeRemoved);
        OnDeviceRemoved(aDeviceToBeRemoved);
      }
    }

    /// <summary>
    /// Filters the combined list with a predicate built from the unit id pointer, returning an
    /// empty list when nothing matches.
    /// </summary>
    public unsafe List<Device_t> DevicesWithUnitId(uint* aUnitId) => mDevices.FindAll(Predicates.DeviceUnitIdsMatchPredicate_t.Create(aUnitId));

    /// <summary>
    /// Only the arrival and removal-complete codes start work. LParam is passed through as a raw
    /// pointer.
    /// </summary>
    public unsafe void HandleDeviceBroadcastMessage(ref Message aMessage)
    {
      switch (aMessage.WParam.ToInt32())
      {
        case DBT_DEVICEARRIVAL:
          {
            IntPtr parameter = aMessage.LParam;
            HandleDeviceArrival(parameter.ToPointer());
            break;
          }
        case DBT_DEVICEREMOVECOMPLETE:
          {
            IntPtr parameter = aMessage.LParam;
            HandleDeviceRemoval(parameter.ToPointer());
            break;
          }
      }
    }

    /// <summary>
    /// Keeps the given lists by reference, replacing any earlier ones.
    /// </summary>
    public void AddMapsFromFile(IList<string> aMapFiles, IList<string> aBaseMapFiles)
    {
      mMapsFromFile = aMapFiles;
      mBaseMapsFromFile = aBaseMapFiles;
    }

    /// <summary>
    /// Requests update info only when the notification should display, the device has a unit id,
    /// and no request for that unit is pending. The unit id used as the key is read through
    /// Module1.GetUnitIdValue.
    /// </summary>
    public unsafe void CheckDorlerenExpressEligibility(MapDevice_t aMapDevice)
    {
      if (InstallDorlerenExpressNotification_t.ShouldDisplay() && (aMapDevice.HasUnitId) &&
          (!mRequestedDevices.ContainsKey(aMapDevice.UnitId())) && (*((byte*)aMapDevice.UniqueDeviceId + 4) != 0))
      {
        uint unitId = (uint)(*(int*)Module1.GetUnitIdValue((App.Core.UniqueDeviceId_t*)aMapDevice.UniqueDeviceId));
        mRequestedDevices.Add(unitId, aMapDevice);
        mUnitInfoClient.RequestDevicePreloadedMapUpdateInfo(unitId);
      }
    }

    /// <summary>
    /// Returns the live combined list, not a copy; OnDeviceRemoved rebuilds it in place.
    /// </summary>
    public List<Device_t> Devices
    {
      get { return mDevices; }
    }

    public DisplayGroup_t Group
    {
      get { return mGroup; }
    }

    /// <summary>
    /// The synchronized accessors lock the instance while combining, so concurrent subscribe and
    /// unsubscribe calls do not lose handlers.
    /// </summary>
    public event EventHandler DeviceArrived
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        DeviceArrivalEvent = (EventHandler)Delegate.Combine(DeviceArrivalEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        DeviceArrivalEvent = (EventHandler)Delegate.Remove(DeviceArrivalEvent, value);
      }
    }

    /// <summary>
    /// Reading the delegate once means a handler removed on another thread cannot null it between
    /// the check and the call.
    /// </summary>
    protected void raise_DeviceArrived(object aSender, EventArgs aArgs)
    {
      EventHandler handler = DeviceArrivalEvent;
      if (handler is not null)
        handler(aSender, aArgs);
    }

    public event EventHandler DeviceRemoved
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        DeviceRemovedEvent = (EventHandler)Delegate.Combine(DeviceRemovedEvent, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        DeviceRemovedEvent = (EventHandler)Delegate.Remove(DeviceRemovedEvent, value);
      }
    }

    protected void raise_DeviceRemoved(object aSender, EventArgs aArgs)
    {
      EventHandler handler = DeviceRemovedEvent;
      if (handler is not null)
        handler(aSender, aArgs);
    }

    /// <summary>
    /// Rebuilding from the source lists drops the removed device, which its caller has already
    /// taken out of its list.
    /// </summary>
    protected void OnDeviceRemoved(Device_t aDevice)
    {
      mDevices.Clear();
      mDevices.AddRange(mFileDevices);
      mDevices.AddRange(mUsbGpsDevices.Values);
      mDevices.AddRange(mTimerDevices);
      mDevices.AddRange(mMtpDevices);
      AbortPendingTask(aDevice);
      // The parent is cast to GroupTag_t. If this device was the group's primary device, that link
      // is cleared before handlers run.
      bc.GroupTag_t groupTag = (GroupTag_t)aDevice.Parent;
      if (groupTag.Device == aDevice)
        groupTag.ClearPrimaryDevice();
      // Handlers receive the device as sender while it is still in the display, and only
      // afterwards is it removed and its group possibly dropped.
      EventHandler handler = DeviceRemovedEvent;
      if (handler is not null)
        handler(aDevice, new EventArgs());
      Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(aDevice);
      RemoveEmptyGroups(groupTag);
    }

    /// <summary>
    /// Stopping first keeps the timer from firing during the search; HandleSearchComplete restarts
    /// it.
    /// </summary>
    private void HandleTimerTick(object aSender, EventArgs aArgs)
    {
      mTimer.Stop();
      mTimerDeviceFinder.StartSearch();
    }

    /// <summary>
    /// Nested finally blocks dispose both native workers even when an earlier step throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          DisposeImplementation_t();
        }
        finally
        {
          try
          {
            mGpiFileWorker.Dispose();
          }
          finally
          {
            mCardMapWorker.Dispose();
          }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
