/*
 * Wraps device import notifications. The request carries a device and an optional log, and the
 * result owns a set of possible tracks.
 */
using System.Runtime.InteropServices;

namespace cl {
    internal class NotifyRequest_t {
        private bc.DataDevice_t mDevice;
        /// <summary>
        /// Log is a boxed value type and starts as null until a caller sets it.
        /// </summary>
        private System.ValueType mLog;

        public NotifyRequest_t( bc.DataDevice_t aDevice ) {

            mDevice = aDevice;
            mLog = null;

            return;
        }
        public bc.DataDevice_t Device {
            get {
                return mDevice;
            }
        }
        public System.ValueType Log {
            get {
                return mLog;
            }
            set {
                mLog = value;
            }
        }
    }

    internal class NotifyResult_t : System.IDisposable {
        //  Variables
        private bc.DataDevice_t mDevice;
        /// <summary>
        /// Owned by the result and released in Dispose, so do not use PossibleTracks after
        /// disposal.
        /// </summary>
        private readonly clr.arz mPossibleTracks;

        //  Properties
        public bc.DataDevice_t Device {
            get {
                return mDevice;
            }
        }
        public clr.arz PossibleTracks {
            get {
                return mPossibleTracks;
            }
        }

        //  Virtual functions
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool aDisposing ) {
            if ( aDisposing ) {
                try {
                } finally {
                    // Only the disposing path releases mPossibleTracks; no finalizer path runs it.
                    mPossibleTracks.Dispose();
                }
            }
            return;
        }

        //  Functions
        public void Destroy() {
            return;
        }

        public void Dispose() {
            Dispose( true );
            // Destroy does nothing, so Dispose is the call that frees the tracks.
            System.GC.SuppressFinalize( this );
            return;
        }
    }
}
