/*
 * Wraps a pointer to a native postal code component so its owner can release it through
 * IDisposable. Dispose() takes the Release path and then stops finalization, while Dispose(false)
 * takes the ReleaseFinalized path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class PostalCodeComponentHandle : IDisposable
    {
        private unsafe Native.AddressFindPostalCodeComponent_t* mPtr;

        private static unsafe void* mcFinalizedPtr;

        public unsafe PostalCodeComponentHandle(Native.AddressFindPostalCodeComponent_t* p)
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
            // Not reached when the release throws, which leaves finalization registered.
            GC.SuppressFinalize(this);
        }

        static unsafe PostalCodeComponentHandle()
        {
            // Runs once before the type is first used and sets the shared static field to the
            // address value -1.
            PostalCodeComponentHandle.mcFinalizedPtr = (void*)-1;
        }
    }
}
