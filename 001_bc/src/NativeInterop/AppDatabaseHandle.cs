/*
 * Owns a pointer to a native gfi.AppDatabase_t, and a null pointer means the handle is empty. An
 * explicit Dispose releases it through ReleaseOnDispose and suppresses the finalizer; the
 * finalizer releases it through ReleaseOnFinalize instead. Reset() passes null to the Reset
 * overload.
 */
using System;

namespace NativeInterop {

    unsafe partial class AppDatabaseHandle : IDisposable {
        private static void* mcFinalizedPtr;
        private gfi.AppDatabase_t* mPtr;

        static AppDatabaseHandle() {
            mcFinalizedPtr = (void*)(-1);
        }

        public AppDatabaseHandle() {
            mPtr = null;
        }

        ~AppDatabaseHandle() {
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

        public void Reset() {
            Reset(null);
        }

        // Enables the use of the handle in if-statements.
        public static implicit operator bool(AppDatabaseHandle handle) {
            // The handle reference itself must be non-null, since mPtr is read from it directly.
            return handle.mPtr != null;
        }

        public static bool operator !(AppDatabaseHandle handle) {
            return handle.mPtr == null;
        }
    }
}
