/*
 * Holds a pointer to a native on-screen control observer, null until set, and sends disposal down
 * one of two release paths: explicit disposal runs ReleaseManaged, and the finalizer runs
 * ReleaseUnmanaged.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    partial class NativeObserver : IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)(-1);
        private unsafe bc.OnscreenControlObserver_t* mPtr;

        public unsafe NativeObserver()
        {
            mPtr = null;
        }

        ~NativeObserver()
        {
            Dispose(false);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Dispose of unmanaged resources
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Dispose() passes true and the finalizer passes false; after the true path,
            // SuppressFinalize keeps the finalizer, and so ReleaseUnmanaged, from running for this
            // object.
            if (aDisposing) {
                ReleaseManaged();
            } else {
                ReleaseUnmanaged();
            }
        }

        /// <summary>
        /// Dispose unmanaged and managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
