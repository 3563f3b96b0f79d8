namespace bc
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class TimerDeviceFinder_t : IDisposable
{
    /// <summary>
    /// Removable drive letters seen in the last scan; used as the baseline for the next diff.
    /// </summary>
    private HashSet<char> mDriveLetters;
    private HashSet<string> mDeviceIds;
    private List<Device_t> mAddedDevices;
    /// <summary>
    /// Not created in the constructor, so it can be null before the first scan; hence ?. in Reset.
    /// </summary>
    private HashSet<char> mRemovedDriveLetters;
    private HashSet<string> mRemovedDeviceIds;
    private List<string> mErrorMessages;
    private BackgroundWorker mWorker;

    public TimerDeviceFinder_t()
    {
        mDriveLetters = new HashSet<char>();
        mDeviceIds = new HashSet<string>();
        mAddedDevices = new List<Device_t>();
        mErrorMessages = new List<string>();
        mWorker = new BackgroundWorker();
        this.mWorker.WorkerSupportsCancellation = true;
        this.mWorker.DoWork += new DoWorkEventHandler(this.HandleWorkerStart);
        this.mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HandleWorkerComplete);
    }

    /// <summary>
    /// CancelAsync only requests a stop. The worker may still be running while the sets are
    /// cleared.
    /// </summary>
    public void Reset()
    {
        if (this.mWorker.IsBusy)
        {
            this.mWorker.CancelAsync();
        }
        this.mDriveLetters.Clear();
        this.mDeviceIds.Clear();
        this.mAddedDevices.Clear();
        this.mRemovedDriveLetters?.Clear();
        this.mRemovedDeviceIds?.Clear();
    }

    /// <summary>
    /// Starts a scan unless one is running; results of the last scan are cleared first, so they
    /// must be read inside SearchComplete.
    /// </summary>
    public void StartSearch()
    {
        if (!this.mWorker.IsBusy)
        {
            this.mAddedDevices.Clear();
            this.mErrorMessages.Clear();
            this.mWorker.RunWorkerAsync();
        }
    }

    /// <summary>
    /// Handlers are removed first so that a worker still finishing raises no SearchComplete.
    /// </summary>
    public void Shutdown()
    {
        this.mWorker.DoWork -= new DoWorkEventHandler(this.HandleWorkerStart);
        this.mWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.HandleWorkerComplete);
        if (this.mWorker.IsBusy)
        {
            this.mWorker.CancelAsync();
        }
    }

    private void DisposeManaged()
    {
        this.Shutdown();
        this.mWorker.Dispose();
    }

    public List<Device_t> AddedDevices
    {
        get
        {
            return this.mAddedDevices;
        }
    }

    public HashSet<char> RemovedDriveLetters
    {
        get
        {
            return this.mRemovedDriveLetters;
        }
    }

    public HashSet<string> RemovedDeviceIds
    {
        get
        {
            return this.mRemovedDeviceIds;
        }
    }

    public List<string> ErrorMessages
    {
        get
        {
            return this.mErrorMessages;
        }
    }

    public event EventHandler SearchComplete;

    /// <summary>
    /// The background scan: drives come and gone (drives are told apart by letter here, so no
    /// device id is named removed).
    /// </summary>
    private void HandleWorkerStart(object aSender, DoWorkEventArgs aArgs)
    {
        this.mRemovedDeviceIds = new HashSet<string>();
        this.ProcessDriveChanges();
        aArgs.Cancel = this.mWorker.CancellationPending;
    }

    /// <summary>
    /// Each new drive's unit or media gives its data and map devices; a drive that can't be
    /// opened is reported.
    /// </summary>
    private unsafe void AddNewDrives(HashSet<char> aDriveLetters)
    {
        foreach (char letter in aDriveLetters)
        {
            string root = letter + ":\\";
            // A unit that mounts as a drive gives its own devices; other media are plain cards.
            using (NativeInterop.MassStorageHandle unit = new NativeInterop.MassStorageHandle())
            {
                unit.Set(Module1.OpenMassStorage(root));
                if (unit.Get() != null)
                {
                    MassStorageFactory_t unitFactory = new MassStorageFactory_t();
                    unitFactory.DiscoverAllDevices(unit, false, null);
                    this.mAddedDevices.AddRange(unitFactory.Devices());
                    continue;
                }
            }
            using (NativeInterop.RemovableMediaHandle media = new NativeInterop.RemovableMediaHandle())
            {
                media.Set(Module1.OpenRemovableMedia(root));
                if (media.Get() == null)
                {
                    this.mErrorMessages.Add(root);
                    continue;
                }
                RemovableDeviceFactory_t factory = new RemovableDeviceFactory_t();
                factory.DiscoverAllDevices(media, Module1.HasInvalidDeviceXml(media.Get()), null);
                this.mAddedDevices.AddRange(factory.Devices());
            }
        }
    }

    /// <summary>
    /// Collects ready removable drives, skipping A and B in either case, and the drives of the
    /// units that the engine sees. A drive that is not ready is left out and counts as removed.
    /// </summary>
    private HashSet<char> GetNewDriveLetters()
    {
        var driveLetters = new HashSet<char>();
        foreach (var driveInfo in DriveInfo.GetDrives())
        {
            if (driveInfo.DriveType != DriveType.Removable || string.IsNullOrEmpty(driveInfo.Name))
            {
                continue;
            }
            var letter = driveInfo.Name[0];
            if (letter == 'A' || letter == 'a' || letter == 'B' || letter == 'b')
            {
                continue;
            }
            if (driveInfo.IsReady)
            {
                driveLetters.Add(letter);
            }
        }
        driveLetters.UnionWith(Module1.GetMassStorageDriveLetters());
        return driveLetters;
    }

    /// <summary>
    /// Example: previous {E,F}, now {F,G}. Kept is {F}, added is {G}, removed is {E}.
    /// </summary>
    private void ProcessDriveChanges()
    {
        var driveLetters = this.GetNewDriveLetters();
        var charSet1 = new HashSet<char>(driveLetters);
        charSet1.IntersectWith(this.mDriveLetters);
        var charSet2 = new HashSet<char>(driveLetters);
        charSet2.ExceptWith(charSet1);
        var charSet3 = new HashSet<char>(this.mDriveLetters);
        // mRemovedDriveLetters is assigned the same set object that ExceptWith trims next, so it
        // ends up holding only the removed letters.
        this.mRemovedDriveLetters = charSet3;
        charSet3.ExceptWith(charSet1);
        if (charSet2.Count != 0)
        {
            // AddNewDrives is called only when at least one letter is new.
            this.AddNewDrives(charSet2);
        }
        // The baseline is replaced after the diff, so the next scan compares against this one.
        this.mDriveLetters = driveLetters;
    }

    private void HandleWorkerComplete(object __unnamed000, RunWorkerCompletedEventArgs aArgs)
    {
        if (aArgs.Error != null)
        {
            // The worker's exception is reported through ErrorMessages.
            this.mErrorMessages.Add(aArgs.Error.Message);
        }
        // Consumers are not notified when the search was cancelled.
        if (!aArgs.Cancelled)
        {
            EventHandler searchCompleteEvent = this.SearchComplete;
            EventArgs e = EventArgs.Empty;
            if (searchCompleteEvent != null)
            {
                searchCompleteEvent(this, e);
            }
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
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
