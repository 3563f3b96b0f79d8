/*
 * Owns a pointer to a native bc.UnlockWindowHandler_t, null when empty. An explicit Dispose
 * releases it through ReleaseOnDispose; when only the finalizer runs, it uses ReleaseOnFinalize
 * instead.
 */
using System;

namespace NativeInterop {

    unsafe partial class UnlockWindowHandle : IDisposable {
        private static void* mcFinalizedPtr;
        private bc.UnlockWindowHandler_t* mPtr;

        static UnlockWindowHandle() {
            mcFinalizedPtr = (void*)(-1);
        }

        public UnlockWindowHandle() {
            mPtr = null;
        }

        ~UnlockWindowHandle() {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                ReleaseOnDispose();
            } else {
                ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// SuppressFinalize after the release keeps the finalizer from releasing again through
        /// ReleaseOnFinalize.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
