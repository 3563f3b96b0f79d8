/*
 * Wraps a pointer to a Standard.NativeVector and routes disposal by caller: the public Dispose
 * takes the managed path and then suppresses finalization, while Dispose(false) takes the
 * unmanaged path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class NativeOwner : IDisposable
    {
        private static unsafe void * mcFinalizedPtr;

        private unsafe Standard.NativeVector* mPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe NativeOwner()
        {
            // Written only here, once per process before first use, and shared by every instance.
            NativeOwner.mcFinalizedPtr = (void*) new IntPtr(-1);
        }

        public unsafe NativeOwner(Standard.NativeVector* p)
        {
            this.mPtr = p;
        }
    }
}
