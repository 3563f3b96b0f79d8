/*
 * Turns native download notifications into managed events. The public On* methods receive
 * callbacks for a download starting, finishing, failing with an error code, or a batch being
 * cancelled. Each forwards to a protected virtual on_* raiser that invokes the matching delegate.
 * Subscribers attach through four events whose add and remove accessors are synchronized, so
 * subscription changes on one instance run one at a time. Disposal runs _Dispose and then releases
 * the observer handle.
 */
namespace af {
    using System;
    using net = global::net;
    using std = global::std;

    internal partial class ThreadBinaryDownloadEventsImpl_t : bc.ThreadBinaryDownloaderEvents_t, System.IDisposable {
        /// <summary>
        /// Backing delegates for the four events. Each stays null until a handler is added and
        /// returns to null when the last handler is removed, which is why every raiser checks for
        /// null.
        /// </summary>
        private bc.FinishedDownload_t FinishedDownload_;
        private bc.FinishedDownloadWithError_t FinishedDownloadWithError_;
        private bc.StartedDownload_t StartedDownload_;
        private bc.CancelledDownloads_t CancelledDownloads_;

        /// <summary>
        /// Native observer handle; it is the last thing released during disposal.
        /// </summary>
        private readonly clr.cqw mObserver;

        public virtual event bc.FinishedDownload_t FinishedDownload {
            // Synchronized takes the lock on this instance, so concurrent add and remove calls
            // cannot interleave and lose a subscription when Combine or Remove writes the field
            // back.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                FinishedDownload_ = (bc.FinishedDownload_t)global::System.Delegate.Combine(FinishedDownload_, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                FinishedDownload_ = (bc.FinishedDownload_t)global::System.Delegate.Remove(FinishedDownload_, value);
            }
        }
        protected virtual unsafe void on_FinishedDownload(net.Download_t* aDownload) {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave a null reference to invoke.
            bc.FinishedDownload_t handler = FinishedDownload_;
            if (handler != null) {
                handler(aDownload);
            }
        }
        public virtual event bc.FinishedDownloadWithError_t FinishedDownloadWithError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                FinishedDownloadWithError_ = (bc.FinishedDownloadWithError_t)global::System.Delegate.Combine(FinishedDownloadWithError_, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                FinishedDownloadWithError_ = (bc.FinishedDownloadWithError_t)global::System.Delegate.Remove(FinishedDownloadWithError_, value);
            }
        }
        /// <summary>
        /// The native error code goes to subscribers unchanged; nothing here interprets it.
        /// </summary>
        protected virtual unsafe void on_FinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode) {
            bc.FinishedDownloadWithError_t handler = FinishedDownloadWithError_;
            if (handler != null) {
                handler(aDownload, aErrorCode);
            }
        }
        public virtual event bc.StartedDownload_t StartedDownload {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                StartedDownload_ = (bc.StartedDownload_t)global::System.Delegate.Combine(StartedDownload_, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                StartedDownload_ = (bc.StartedDownload_t)global::System.Delegate.Remove(StartedDownload_, value);
            }
        }
        protected virtual unsafe void on_StartedDownload(net.Download_t* aDownload) {
            bc.StartedDownload_t handler = StartedDownload_;
            if(handler != null) {
                handler(aDownload);
            }
        }
        public virtual event bc.CancelledDownloads_t CancelledDownloads {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                CancelledDownloads_ = (bc.CancelledDownloads_t)global::System.Delegate.Combine(CancelledDownloads_, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                CancelledDownloads_ = (bc.CancelledDownloads_t)global::System.Delegate.Remove(CancelledDownloads_, value);
            }
        }
        /// <summary>
        /// Raised once per batch: handlers get the native collection of cancelled downloads rather
        /// than one call per download.
        /// </summary>
        protected virtual unsafe void on_CancelledDownloads(std.ahs* aDownloads) {
            bc.CancelledDownloads_t handler = CancelledDownloads_;
            if (handler != null) {
                handler(aDownloads);
            }
        }

        /// <summary>
        /// Non-virtual entry point that only calls on_FinishedDownload; a derived class changes how
        /// the event is raised by overriding that method, not this one.
        /// </summary>
        public unsafe void OnFinishedDownload(net.Download_t* aDownload) {
            on_FinishedDownload(aDownload);
        }

        public unsafe void OnFinishedDownloadWithError(net.Download_t* aDownload, uint aErrorCode) {
            on_FinishedDownloadWithError(aDownload, aErrorCode);
        }

        public unsafe void OnStartedDownload(net.Download_t* aDownload) {
            on_StartedDownload(aDownload);
        }

        public unsafe void OnCancelledDownloads(std.ahs* aDownloads) {
            on_CancelledDownloads(aDownloads);
        }

        /// <summary>
        /// With false, as a finalizer would pass, nothing is released, because other managed
        /// objects may already have been finalized.
        /// </summary>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                    _Dispose();
                }
                finally {
                    // The observer is released in finally so it goes even if _Dispose throws.
                    mObserver.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
