/*
 * Wraps a pointer to a native gdx.RemovableMedia_t. Each constructor that receives a non-null
 * pointer passes it to Module1.xcu. Set swaps pointers by passing the old one to
 * Module1.ReleaseRefCount and the new one to xcu. A handle can be made from a
 * LegacyCloudDeviceHandle, an MtpRemovableMediaRef or another RemovableMediaHandle, and the source
 * pointer is reinterpreted as gdx.RemovableMedia_t* each time. op_Implicit produces a
 * DevicePointer from this handle.
 */
namespace NativeInterop {
    using System;

    internal partial class RemovableMediaHandle : IDisposable {
        #region CppObject Members
        private unsafe void Init(){
            if (this.mPtr == null) {
                return;
            }
            Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
        }

        #endregion

        #region IDisposable Members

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
        /// Creates a DevicePointer from this handle and stores it in reference; the succeeded flag
        /// and bit 1 of cleanupFlags decide whether the finally block disposes, as in
        /// LegacyCloudDeviceHandle.op_Implicit.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void op_Implicit(ref DevicePointer reference){
            uint cleanupFlags = 0;
            DevicePointer pointer = new DevicePointer(this);
            bool succeeded = false;
            try {
                cleanupFlags = 1;
                reference = pointer;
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

        public unsafe gdx.RemovableMedia_t* Get(){
            return this.mPtr;
        }
        public unsafe RemovableMediaHandle(LegacyCloudDeviceHandle rhs){
            this.mPtr = (gdx.RemovableMedia_t*)rhs.Get();
            if (this.mPtr != null) {
                Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
            }
        }

        public unsafe RemovableMediaHandle(MtpRemovableMediaRef rhs){
            this.mPtr = (gdx.RemovableMedia_t*)rhs.Get();
            if (this.mPtr != null) {
                Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
            }
        }

        public unsafe RemovableMediaHandle(RemovableMediaHandle rhs){
            this.mPtr = rhs.mPtr;
            if (this.mPtr != null) {
                Module1.xcu((App.Core.ThreadSafeRefCounter_t*)this.mPtr);
            }
        }

        /// <summary>
        /// Starts empty, and no xcu call is made.
        /// </summary>
        public unsafe RemovableMediaHandle(){
            this.mPtr = null;
        }
            
        /// <summary>
        /// When aPtr equals the held pointer nothing happens, so Set(Get()) calls neither
        /// ReleaseRefCount nor xcu. Otherwise the old pointer goes to ReleaseRefCount before the
        /// new one is stored and given to xcu. A null on either side skips that side's call.
        /// </summary>
        public unsafe void Set(gdx.RemovableMedia_t* aPtr){
            gdx.RemovableMedia_t* current = this.mPtr;
            if (current != aPtr) {
                if (current != null) {
                    Module1.ReleaseRefCount((App.Core.ThreadSafeRefCounter_t*)current);
                }
                this.mPtr = aPtr;
                if (aPtr != null) {
                    Module1.xcu((App.Core.ThreadSafeRefCounter_t*)aPtr);
                }
            }
        }
        private unsafe gdx.RemovableMedia_t* mPtr;
    }
}
