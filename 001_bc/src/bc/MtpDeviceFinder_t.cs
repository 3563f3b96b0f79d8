/*
 * Finds MTP storages on a background worker and reports through SearchComplete. The known storage
 * ids persist between searches, so each search reports only the devices added and the ids gone
 * since the last one. Only one search runs at a time: a request made during a search is remembered
 * and started when that search completes. Each StartSearch also arms a timer for one more search
 * shortly after. Reset and Shutdown cancel a running worker, and Reset's clearing then waits for
 * the completion handler.
 */
namespace bc
{
using cn;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

internal partial class MtpDeviceFinder_t : IDisposable
{
    /// <summary>
    /// Set when a search is requested while another runs; HandleWorkerComplete starts it.
    /// </summary>
    private bool mHasPendingSearch;
    private bool mSearchInProgress;
    /// <summary>
    /// Set by Reset while the worker runs, so the completion handler clears the state instead of
    /// reporting.
    /// </summary>
    private bool mResetPending;
    private HashSet<string> mPnpStorageIds;
    private HashSet<string> mRemovedPnpStorageIds;
    private List<Device_t> mAddedDevices;
    private List<string> mErrorMessages;
    private Timer mDeviceAdditionalDriveTimer;
    private BackgroundWorker mWorker;

    public MtpDeviceFinder_t()
    {
        mPnpStorageIds = new HashSet<string>();
        mRemovedPnpStorageIds = new HashSet<string>();
        mAddedDevices = new List<Device_t>();
        mErrorMessages = new List<string>();
        mDeviceAdditionalDriveTimer = new Timer();
        mWorker = new BackgroundWorker();
        this.mSearchInProgress = false;
        this.mHasPendingSearch = false;
        this.mWorker.WorkerSupportsCancellation = true;
        this.mWorker.DoWork += new DoWorkEventHandler(this.HandleWorkerStart);
        this.mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HandleWorkerComplete);
        // 0x9c4 is 2500 milliseconds, so the follow-up search starts about 2.5 seconds after the
        // latest StartSearch.
        this.mDeviceAdditionalDriveTimer.Interval = 0x9c4;
        this.mDeviceAdditionalDriveTimer.Tick += new EventHandler(this.HandleDeviceInternalDriveTimerTick);
    }

    /// <summary>
    /// CancelAsync only requests a stop. If the worker is still running, the state below is
    /// cleared once it has finished.
    /// </summary>
    public void Reset()
    {
        if (this.mWorker.IsBusy)
        {
            this.mWorker.CancelAsync();
            this.mResetPending = true;
            this.mHasPendingSearch = false;
            return;
        }
        this.mSearchInProgress = false;
        this.mHasPendingSearch = false;
        this.mPnpStorageIds.Clear();
        this.mAddedDevices.Clear();
        this.mRemovedPnpStorageIds?.Clear();
    }

    public void StartSearch()
    {
        // Stopping first restarts the countdown, so repeated calls push the follow-up search back;
        // the search itself starts now, or is queued if one is running.
        this.mDeviceAdditionalDriveTimer.Stop();
        this.StartSearchInternal();
        this.mDeviceAdditionalDriveTimer.Start();
    }

    public void Shutdown()
    {
        // Handlers are removed first, so a worker that is still finishing raises no SearchComplete
        // and starts no pending search.
        this.mWorker.DoWork -= new DoWorkEventHandler(this.HandleWorkerStart);
        this.mWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.HandleWorkerComplete);
        this.mDeviceAdditionalDriveTimer.Tick -= new EventHandler(this.HandleDeviceInternalDriveTimerTick);
        if (this.mDeviceAdditionalDriveTimer != null)
        {
            this.mDeviceAdditionalDriveTimer.Dispose();
        }
        // A null timer marks that Shutdown has run; DisposeManaged checks for it.
        this.mDeviceAdditionalDriveTimer = null;
        if (this.mWorker.IsBusy)
        {
            this.mWorker.CancelAsync();
        }
    }

    public List<Device_t> AddedDevices
    {
        get
        {
            // These are the live lists: they are cleared when the next search starts, so read them
            // inside SearchComplete.
            return this.mAddedDevices;
        }
    }

    public HashSet<string> RemovedPnpStorageIds
    {
        get
        {
            return this.mRemovedPnpStorageIds;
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

    private void StartSearchInternal()
    {
        if (this.mSearchInProgress)
        {
            this.mHasPendingSearch = true;
        }
        else
        {
            // Only the per-search results are cleared; mPnpStorageIds is kept so the engine can
            // tell new storages from known ones.
            this.mAddedDevices.Clear();
            this.mErrorMessages.Clear();
            this.mRemovedPnpStorageIds?.Clear();
            this.mSearchInProgress = true;
            this.mWorker.RunWorkerAsync();
        }
    }

    private void HandleWorkerComplete(object __unnamed000, RunWorkerCompletedEventArgs aArgs)
    {
        if (aArgs.Error != null)
        {
            // The worker's exception is reported through ErrorMessages.
            this.mErrorMessages.Add(aArgs.Error.Message);
        }
        bool wasReset = this.mResetPending;
        if (wasReset)
        {
            this.mResetPending = false;
            this.mPnpStorageIds.Clear();
            this.mAddedDevices.Clear();
            this.mRemovedPnpStorageIds?.Clear();
        }
        else if (!aArgs.Cancelled)
        {
            EventHandler searchCompleteEvent = this.SearchComplete;
            EventArgs e = EventArgs.Empty;
            if (searchCompleteEvent != null)
            {
                searchCompleteEvent(this, e);
            }
        }
        // Cleared before restarting, because StartSearchInternal would otherwise only set the
        // pending flag again.
        this.mSearchInProgress = false;
        // A pending request is dropped when the search was cancelled other than by Reset; the
        // flag stays set until Reset.
        if (this.mHasPendingSearch && (!aArgs.Cancelled || wasReset))
        {
            this.mHasPendingSearch = false;
            this.StartSearchInternal();
        }
    }

    /// <summary>
    /// On the worker thread: the engine lists the MTP storages now attached against the ids
    /// already known, makes the devices of new ones, names the ids gone and the storages that
    /// could not be read, and keeps the known ids up to date.
    /// </summary>
    private void HandleWorkerStart(object aSender, DoWorkEventArgs aArgs)
    {
        Module1.FindMtpDevices(this.mPnpStorageIds, this.mAddedDevices, this.mRemovedPnpStorageIds, this.mErrorMessages);
        // The native search is not interrupted; cancellation only marks the result, so the
        // completion handler skips SearchComplete.
        if (this.mWorker.CancellationPending)
        {
            aArgs.Cancel = true;
        }
    }

    private void DisposeManaged()
    {
        if (this.mDeviceAdditionalDriveTimer != null)
        {
            this.Shutdown();
        }
        this.mWorker.Dispose();
    }

    private void HandleDeviceInternalDriveTimerTick(object aSender, EventArgs aArgs)
    {
        // Stopped first, so each StartSearch gives at most one timed search.
        this.mDeviceAdditionalDriveTimer.Stop();
        this.StartSearchInternal();
    }

    protected virtual void Dispose(bool A_0)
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
