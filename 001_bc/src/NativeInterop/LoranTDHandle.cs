/*
 * Holds a pointer to a native geo.LoranTD_t, which is null after construction. Dispose(true) calls
 * OnDispose, while the finalizer path calls OnFinalize instead.
 */
using System;
using System.Windows.Forms;
using geo;

namespace NativeInterop
{
    partial class LoranTDHandle : IDisposable
    {
        /// <summary>
        /// The static constructor sets this once, before any instance exists.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;
        private unsafe geo.LoranTD_t* mPtr;

        public unsafe LoranTDHandle()
        {
            mPtr = null;
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // An explicit Dispose runs only OnDispose and returns, so a single call never runs
                // both hooks.
                OnDispose();
                return;
            }

            OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the runtime from finalizing this object after it has been disposed explicitly.
            GC.SuppressFinalize(this);
        }

        static unsafe LoranTDHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }
    }
}
