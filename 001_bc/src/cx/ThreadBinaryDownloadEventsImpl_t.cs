/*
 * Turns download notifications into .NET events. Each On method passes its arguments unchanged to
 * the matching raise method, which invokes any attached handlers. Handlers run synchronously on
 * the thread that called the On method. The object also owns an observer, held by the eee wrapper,
 * which is disposed along with it.
 */
using System;
using clr;
using std;

namespace cx
{
    internal partial class ThreadBinaryDownloadEventsImpl_t : bc.ThreadBinaryDownloaderEvents_t, IDisposable
    {
        public virtual event bc.FinishedDownload_t FinishedDownload;

        protected virtual unsafe void raise_FinishedDownload(net.Download_t* aDownload)
        {
            bc.FinishedDownload_t tmp = null;
            // The handler list is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            tmp = this.FinishedDownload;
            // With no handlers attached, the notification is dropped.
            if (tmp != null)
            {
                tmp(aDownload);
            }
        }

        public virtual event bc.FinishedDownloadWithError_t FinishedDownloadWithError;

        protected virtual unsafe void raise_FinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode)
        {
            bc.FinishedDownloadWithError_t tmp = null;
            tmp = this.FinishedDownloadWithError;
            if (tmp != null)
            {
                tmp(aDownload, aErrorCode);
            }
        }

        public virtual event bc.StartedDownload_t StartedDownload;

        protected virtual unsafe void raise_StartedDownload(net.Download_t* aDownload)
        {
            bc.StartedDownload_t tmp = null;
            tmp = this.StartedDownload;
            if (tmp != null)
            {
                tmp(aDownload);
            }
        }

        public virtual event bc.CancelledDownloads_t CancelledDownloads;

        protected virtual unsafe void raise_CancelledDownloads(aaq* aDownloads)
        {
            bc.CancelledDownloads_t tmp = null;
            tmp = this.CancelledDownloads;
            if (tmp != null)
            {
                tmp(aDownloads);
            }
        }

        /// <summary>
        /// Released in Dispose, after aydj has run.
        /// </summary>
        private readonly eee mObserver;
        public unsafe void OnFinishedDownload(net.Download_t* aDownload)
        {
            raise_FinishedDownload(aDownload);
        }
        public unsafe void OnFinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode)
        {
            raise_FinishedDownloadWithError(aDownload, aErrorCode);
        }
        public unsafe void OnStartedDownload(net.Download_t* aDownload)
        {
            raise_StartedDownload(aDownload);
        }
        /// <summary>
        /// A whole batch of cancelled downloads arrives as one pointer and raises a single event,
        /// not one event per download.
        /// </summary>
        public unsafe void OnCancelledDownloads(aaq* aDownloads)
        {
            raise_CancelledDownloads(aDownloads);
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.aydj();
                }
                finally
                {
                    // In finally, so mObserver is released even if aydj throws.
                    mObserver.Dispose();
                }
            }
        }
    }
}
