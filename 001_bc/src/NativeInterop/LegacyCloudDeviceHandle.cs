/*
 * Wraps a pointer to a native gdx.LegacyCloudDevice_t. Each constructor that stores a non-null
 * pointer passes it, cast to App.Core.ThreadSafeRefCounter_t*, to Module1.xcu. Dispose(bool) hands
 * cleanup to DisposeCppObject or FinalizerImplementation. op_Implicit turns the handle into a
 * RemovableMediaHandle over the same pointer.
 */
namespace NativeInterop {
    using System;

    internal partial class LegacyCloudDeviceHandle : IDisposable {
        /// <summary>
        /// Shares the pointer of rhs, so both handles hold it afterwards; a null pointer skips the
        /// xcu call.
        /// </summary>
        public unsafe LegacyCloudDeviceHandle(LegacyCloudDeviceHandle rhs){
            this.mPtr = rhs.mPtr;
            if (this.mPtr != null) {
                Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
            }
        }

        /// <summary>
        /// Builds a RemovableMediaHandle from this handle and stores it in reference; the finally
        /// block runs its Dispose branch only when the try block did not reach succeeded = true,
        /// with bit 1 of cleanupFlags cleared before that call.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void op_Implicit(ref RemovableMediaHandle reference){
            uint cleanupFlags = 0;
            RemovableMediaHandle handle = new RemovableMediaHandle(this);
            bool succeeded = false;
            try {
                cleanupFlags = 1;
                reference = handle;
                succeeded = true;

            } finally {
                if (!succeeded) {
                    if ((cleanupFlags & 1) != 0){
                        cleanupFlags = ((cleanupFlags & 4294967294u));
                        ((System.IDisposable)(reference)).Dispose();
                    }
                }
            }
        }

        #region CppObject Members

        public unsafe gdx.LegacyCloudDevice_t* Get(){
            return this.mPtr;
        }

        private unsafe void Init(){
            if (this.mPtr == null) {
                return;
            }
            Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
        }
        #endregion

        #region IDisposable Members

        private unsafe gdx.LegacyCloudDevice_t* mPtr;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                this.DisposeCppObject();
            } else {
                this.FinalizerImplementation();
            }
        }

        /// <summary>
        /// Dispose() calls Dispose(true)
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// Takes the pointer from the first 32-bit int at p; if that int is 0, mPtr stays null and
        /// xcu is not called.
        /// </summary>
        public unsafe LegacyCloudDeviceHandle(App.Core.NativeIntHandle* p){
            this.mPtr = (gdx.LegacyCloudDevice_t*)(*((int*)p));
            if (this.mPtr != null) {
                Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
            }
        }
    }
}
