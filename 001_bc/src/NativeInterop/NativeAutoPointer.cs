/*
 * Holds sole ownership of a native Standard.azv pointer. The copy constructor and Release move the
 * pointer out and leave null behind in the source. Dispose(bool) sends cleanup to DisposeCppObject
 * or FinalizerImplementation.
 */
namespace NativeInterop {
    using System;

    internal partial class NativeAutoPointer : IDisposable {
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                this.DisposeCppObject();
            } else {
                this.FinalizerImplementation();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose() calls Dispose(true)
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            // SuppressFinalize follows Dispose(true), so the finalizer path is not also taken for
            // an object already disposed.
            System.GC.SuppressFinalize(this);
        }

        #endregion

        private static unsafe void* mcFinalizedPtr;
        private unsafe Standard.azv* mPtr;

        #region Constructors and Destructors

        static unsafe NativeAutoPointer() {
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe NativeAutoPointer(Standard.azv* p){
            this.mPtr = p;
        }

        /// <summary>
        /// Moves ownership rather than sharing it: rhs ends up null and only this instance holds
        /// the pointer.
        /// </summary>
        public unsafe NativeAutoPointer(NativeAutoPointer rhs){
            Standard.azv* pointer = rhs.mPtr;
            rhs.mPtr = null;
            this.mPtr = pointer;
        }

        /// <summary>
        /// Hands the pointer to the caller and clears mPtr, so the caller owns it from then on.
        /// </summary>
        public unsafe Standard.azv* Release(){
            Standard.azv* pointer = this.mPtr;
            this.mPtr = null;
            return pointer;
        }

        public unsafe NativeAutoPointer(){
            this.mPtr = null;
        }
        #endregion
    }
}
