/*
 * Owns a pointer to a native iou.Notifier_t, null when empty. Dispose releases it through
 * ReleaseOnDispose and suppresses finalization, while the finalizer releases it through
 * ReleaseOnFinalize.
 */
using System;

namespace NativeInterop {

    unsafe partial class NotifierHandle : IDisposable {
        private static void* mcFinalizedPtr;
        private iou.Notifier_t* mPtr;

        static NotifierHandle() {
            mcFinalizedPtr = (void*)(-1);
        }

        public NotifierHandle() {
            mPtr = null;
        }

        ~NotifierHandle() {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                ReleaseOnDispose();
            } else {
                ReleaseOnFinalize();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Delegates to the Reset overload with a null pointer.
        /// </summary>
        public void Reset() {
            Reset(null);
        }
    }
}
