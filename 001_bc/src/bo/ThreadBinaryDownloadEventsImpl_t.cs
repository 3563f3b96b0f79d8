/*
 * Turns native download notifications into .NET events. Each On method forwards its native
 * arguments to the matching raise method. That method invokes the subscribed delegates
 * synchronously, on the calling thread. Subscribing and unsubscribing lock the instance, and
 * raising reads a single snapshot of the delegate. Dispose releases the owned mObserver.
 */
using System;
using bc;
using clr;
using std;
using net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bo {
    class ThreadBinaryDownloadEventsImpl_t: ThreadBinaryDownloaderEvents_t, IDisposable {

         ~ThreadBinaryDownloadEventsImpl_t() {
            Dispose(false);
        }
        public void Destroy()
        {
        }
        /// <summary>
        /// Only the Dispose() path disposes mObserver, after the empty Destroy and inside a
        /// finally. The finalizer path, Dispose(false), skips it.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool disposing)
        {
             if (disposing) {
                  try {
                     Destroy();
                 } finally {
                    mObserver.Dispose();
                }
            }
        }
        public void Dispose()
        {
             Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Synchronized add and remove take the instance lock. Combine and Remove build a new
        /// delegate each time, so a raise that is already running keeps the list it read.
        /// </summary>
        public virtual event FinishedDownload_t FinishedDownload {
            [MethodImpl(MethodImplOptions.Synchronized)]
             add
            {
                mFinishedDownload = (FinishedDownload_t) System.Delegate.Combine(mFinishedDownload, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
             remove
            {
                mFinishedDownload = (FinishedDownload_t) System.Delegate.Remove(mFinishedDownload, value);
            }
        }
        /// <summary>
        /// Copies the field to a local before the null check, so a concurrent removal of the last
        /// handler cannot null the delegate between the check and the call. If a handler throws,
        /// the exception reaches the caller and later handlers in the list do not run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
         protected virtual unsafe void raise_FinishedDownload(Download_t* value0)
        {
             FinishedDownload_t handler = null;
            handler = mFinishedDownload;
             if (handler != null) {
                handler(value0);
            }
        }
        public virtual event FinishedDownloadWithError_t FinishedDownloadWithError {
            [MethodImpl(MethodImplOptions.Synchronized)]
             add
            {
                mFinishedDownloadWithError = (FinishedDownloadWithError_t) System.Delegate.Combine(mFinishedDownloadWithError, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
             remove
            {
                mFinishedDownloadWithError = (FinishedDownloadWithError_t) System.Delegate.Remove(mFinishedDownloadWithError, value);
            }
        }
        /// <summary>
        /// Same snapshot pattern; the uint error code reaches handlers unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
         protected virtual unsafe void raise_FinishedDownloadWithError(Download_t* value0, uint value1)
        {
             FinishedDownloadWithError_t handler = null;
            handler = mFinishedDownloadWithError;
             if (handler != null) {
                handler(value0, value1);
            }
        }
        public virtual event StartedDownload_t StartedDownload {
            [MethodImpl(MethodImplOptions.Synchronized)]
             add
            {
                mStartedDownload = (StartedDownload_t) System.Delegate.Combine(mStartedDownload, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
             remove
            {
                mStartedDownload = (StartedDownload_t) System.Delegate.Remove(mStartedDownload, value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
         protected virtual unsafe void raise_StartedDownload(Download_t* value0)
        {
             StartedDownload_t handler = null;
            handler = mStartedDownload;
             if (handler != null) {
                handler(value0);
            }
        }
        public virtual event CancelledDownloads_t CancelledDownloads {
            [MethodImpl(MethodImplOptions.Synchronized)]
             add
            {
                mCancelledDownloads = (CancelledDownloads_t) System.Delegate.Combine(mCancelledDownloads, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
             remove
            {
                mCancelledDownloads = (CancelledDownloads_t) System.Delegate.Remove(mCancelledDownloads, value);
            }
        }
        /// <summary>
        /// Receives the whole vector of cancelled downloads in one call, not one event per
        /// download.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
         protected virtual unsafe void raise_CancelledDownloads(Standard.DownloadVector* value0)
        {
             CancelledDownloads_t handler = null;
            handler = mCancelledDownloads;
             if (handler != null) {
                handler(value0);
            }
        }
        /// <summary>
        /// The four On methods are the entry points; each one only calls its raise method, so with
        /// no subscribers a notification does nothing.
        /// </summary>
        public unsafe void OnFinishedDownload(Download_t* aDownload)
        {
             raise_FinishedDownload(aDownload);
        }
         public unsafe void OnFinishedDownloadWithError(Download_t* aDownload, uint aErrorCode) {
             raise_FinishedDownloadWithError(aDownload, aErrorCode);
        }
        public unsafe void OnStartedDownload(Download_t* aDownload)
        {
             raise_StartedDownload(aDownload);
        }
         public unsafe void OnCancelledDownloads(Standard.DownloadVector* aDownloads) {
             raise_CancelledDownloads(aDownloads);
        }

        /// <summary>
        /// Each field is null until a first subscriber is added, and becomes null again once the
        /// last one is removed.
        /// </summary>
        private FinishedDownload_t mFinishedDownload;
        private FinishedDownloadWithError_t mFinishedDownloadWithError;
        private StartedDownload_t mStartedDownload;
        private CancelledDownloads_t mCancelledDownloads;
        private readonly feo mObserver;
    }
}
