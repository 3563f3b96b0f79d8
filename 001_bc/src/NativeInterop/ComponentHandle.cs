/*
 * Wraps a pointer to a native address component so its owner can release it through IDisposable.
 * Dispose() runs the Release path and then stops finalization. Dispose(false) takes the
 * ReleaseFinalized path instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class ComponentHandle : IDisposable
    {
        private unsafe Native.AddressFindComponentBase_t* mPtr;

        private static unsafe void* mcFinalizedPtr;

        public unsafe ComponentHandle(Native.AddressFindComponentBase_t* p)
        {
            this.mPtr = p;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.ReleaseFinalized();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // This line is reached only when the release above returns normally, so a release that
            // throws leaves finalization registered.
            GC.SuppressFinalize(this);
        }

        static unsafe ComponentHandle()
        {
            // Runs once before the type is first used and sets the shared static field to the
            // address value -1.
            ComponentHandle.mcFinalizedPtr = (void*)-1;
        }
    }
}
