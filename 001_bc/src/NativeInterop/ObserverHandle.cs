/*
 * Holds a pointer to a native gdb.Observer_t, which starts as null. Dispose(bool) sends disposal
 * down a managed or a native cleanup path depending on its flag.
 */
using System;
using System.Runtime.ExceptionServices;


namespace NativeInterop
{
    internal partial class ObserverHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe gdb.Observer_t* mPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )] bool A_0
        )
        {
            // True, which the public Dispose passes, takes the managed path; false takes the
            // native path.
            if (A_0)
            {
                DisposeManaged();
            }
            else
            {
                DisposeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already run the cleanup, so finalization is suppressed to keep it
            // from running again.
            GC.SuppressFinalize(this);
        }

        static unsafe ObserverHandle()
        {
            // Runs once per type and stores the all-ones pointer value, which is distinct from
            // null.
            mcFinalizedPtr = unchecked((void*)-1L);
        }

        public unsafe ObserverHandle()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            // Passes null to the one-argument Reset overload.
            Reset(null);
        }
    }
}
