using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class DataProviderHandle : IDisposable
    {
        private unsafe Native.AddressFindComponentDataProvider_t* mPtr;

        private static unsafe void* mcFinalizedPtr;

        /// <summary>
        /// Stores the pointer as given, null included.
        /// </summary>
        public unsafe DataProviderHandle(Native.AddressFindComponentDataProvider_t* p)
        {
            this.mPtr = p;
        }

        public unsafe void Reset()
        {
            // Shorthand for resetting with null.
            this.Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // True when called from Dispose(); false is the finalization path, using
            // ReleaseFinalized.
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
            GC.SuppressFinalize(this);
        }

        static unsafe DataProviderHandle()
        {
            // Set once per type, before first use, to a value distinct from null.
            DataProviderHandle.mcFinalizedPtr = (void*)-1;
        }
    }

}
