/*
 * Wraps a pointer to a native marquee object, null until set, and sends disposal down one of two
 * release paths: explicit disposal runs ReleaseManaged, the finalizer runs ReleaseUnmanaged.
 */
using System;

namespace NativeInterop
{
    partial class NativeMarqueeHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)(-1);
        private unsafe bc.MarqueeImpl_t* mPtr;

        public unsafe NativeMarqueeHandle() {
            mPtr = null;
        }

        ~NativeMarqueeHandle() {
            Dispose(false);
        }

        public unsafe void Reset() {
            Reset(null);
        }

        /// <summary>
        /// Dispose() passes true and the finalizer false; once Dispose() has run, SuppressFinalize
        /// stops the finalizer path.
        /// </summary>
        protected virtual void Dispose(bool aDisposing) {
            if (aDisposing) {
                ReleaseManaged();
            } else {
                ReleaseUnmanaged();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
