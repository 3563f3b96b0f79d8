/*
 * Wraps a native @base.system.Locale_t pointer, which is stored as given with no further call.
 * Disposal goes to DisposeCppObject when Dispose() runs and to FinalizerImplementation on the
 * finalizer path.
 */
namespace NativeInterop {
    using System;

    internal partial class NativeLocaleHandle : IDisposable {
        private static unsafe void* mcFinalizedPtr;
        private unsafe @base.system.Locale_t* mPtr;        

        static unsafe NativeLocaleHandle() {
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe NativeLocaleHandle(@base.system.Locale_t* p){
            this.mPtr = p;
        }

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
            // Managed cleanup runs first; SuppressFinalize then keeps the finalizer from reaching
            // FinalizerImplementation later.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
