/*
 * Turns downloader callbacks into .NET events. Each public On* method passes its native pointer
 * arguments, unchanged, to a protected virtual raise_ method. That method invokes the matching
 * delegate field if any handler is subscribed. The four delegate fields are shared between the
 * locked add/remove accessors and the raise_ methods, which read them without a lock. Dispose runs
 * Destroy and then disposes mObserver.
 */
using clr;
using System;
using System.Runtime.CompilerServices;
using bc;

namespace ap
{
  unsafe partial class ThreadBinaryDownloadEventsImpl_t : bc.ThreadBinaryDownloaderEvents_t, IDisposable
  {
    /// <summary>
    /// Each of these four fields holds the combined handler list for the event of the same delegate
    /// type, and is null while nothing is subscribed.
    /// </summary>
    bc.FinishedDownloadWithError_t mFinishedDownloadWithError;

    bc.FinishedDownload_t mFinishedDownload;

    bc.StartedDownload_t mStartedDownload;

    bc.CancelledDownloads_t mCancelledDownloads;

    readonly clr.duu mObserver;

    public virtual event FinishedDownload_t FinishedDownload
    {
      // Synchronized locks on the instance for the whole accessor, so two threads subscribing at
      // once cannot overwrite each other's Combine or Remove result.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { mFinishedDownload = (FinishedDownload_t)Delegate.Combine(mFinishedDownload, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { mFinishedDownload = (FinishedDownload_t)Delegate.Remove(mFinishedDownload, value); }
    }

    protected virtual unsafe void raise_FinishedDownload(net.Download_t* aDownload)
    {
      // The field is copied to a local first, so a removal on another thread between the null
      // check and the call cannot leave a null delegate to invoke. A handler removed after the
      // copy may still run once.
      var fd = mFinishedDownload;

      if (fd != null)
        { fd(aDownload); }
    } // raise_event

    public virtual event FinishedDownloadWithError_t FinishedDownloadWithError
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { mFinishedDownloadWithError = (FinishedDownloadWithError_t)Delegate.Combine(mFinishedDownloadWithError, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { mFinishedDownloadWithError = (FinishedDownloadWithError_t)Delegate.Remove(mFinishedDownloadWithError, value); }
    }

    protected virtual unsafe void raise_FinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode)
    {
      var fdwe = mFinishedDownloadWithError;

      if (fdwe != null)
        { fdwe(aDownload, aErrorCode); }
    } // raise_event

    public virtual event StartedDownload_t StartedDownload
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { mStartedDownload = (StartedDownload_t)Delegate.Combine(mStartedDownload, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { mStartedDownload = (StartedDownload_t)Delegate.Remove(mStartedDownload, value); }
    }

    protected virtual unsafe void raise_StartedDownload(net.Download_t* aDownload)
    {
      var sd = mStartedDownload;

      if (sd != null)
        { sd(aDownload); }
    } // raise_event

    public virtual event CancelledDownloads_t CancelledDownloads
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { mCancelledDownloads = (CancelledDownloads_t)Delegate.Combine(mCancelledDownloads, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { mCancelledDownloads = (CancelledDownloads_t)Delegate.Remove(mCancelledDownloads, value); }
    }

    /// <summary>
    /// The list pointer goes to handlers as received, with no copy or null check here.
    /// </summary>
    protected virtual unsafe void raise_CancelledDownloads(std.aav* aDownloads)
    {
      var cgd = mCancelledDownloads;

      if (cgd != null)
        { cgd(aDownloads); }
    } // raise_event

    public unsafe void OnFinishedDownload(net.Download_t* aDownload)
    {
      raise_FinishedDownload(aDownload);
    }

    /// <summary>
    /// The error code reaches handlers exactly as passed, with no mapping or filtering.
    /// </summary>
    public unsafe void OnFinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode)
    {
      raise_FinishedDownloadWithError(aDownload, aErrorCode);
    }

    public unsafe void OnStartedDownload(net.Download_t* aDownload)
    {
      raise_StartedDownload(aDownload);
    }

    public unsafe void OnCancelledDownloads(std.aav* aDownloads)
    {
      raise_CancelledDownloads(aDownloads);
    }


    /// <summary>
    /// Cleanup happens only when aDispose is true, and false does nothing. The finally disposes
    /// mObserver even if Destroy throws.
    /// </summary>
    protected virtual void Dispose(bool aDispose)
    {
      if (aDispose)
      {
        try { Destroy(); }
        finally { mObserver.Dispose(); }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // Tells the GC not to finalize this object, because Dispose(true) has already done the
      // cleanup.
      GC.SuppressFinalize(this);
    }

  }
}
