/*
 * Wraps a native NativeVersionList pointer in a disposable handle. An explicit Dispose call runs
 * Destroy. The finalizer path, Dispose(false), runs FinalizePointer instead. The static
 * constructor gives mcFinalizedPtr the all-ones pointer value (-1).
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Standard;

namespace NativeInterop
{
    internal partial class NativePointerHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        
        private unsafe NativeVersionList* mPtr;
        
        public unsafe NativePointerHandle(NativeVersionList* p)
        {
            mPtr = p;
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                FinalizePointer();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Called after Destroy has run, so the runtime does not also finalize this handle and
            // treat the pointer a second time.
            GC.SuppressFinalize(this);
        }
        
        static unsafe NativePointerHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }
        
    }
}
