/*
 * Holds a pointer to a native component finder for the managed finder classes and releases it on
 * Dispose. The holder starts empty, and the constructor of each derived finder fills it through
 * Reset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class FinderHandle : IDisposable
    {
        private unsafe Native.AddressFindComponentFinderIntf_t* mPtr;

        private static unsafe void* mcFinalizedPtr;

        public unsafe FinderHandle()
        {
            // Starts null, and each derived finder constructor supplies the real pointer
            // afterwards through Reset.
            this.mPtr = null;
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
            GC.SuppressFinalize(this);
        }

        static unsafe FinderHandle()
        {
            FinderHandle.mcFinalizedPtr = (void*)-1;
        }
    }
}
