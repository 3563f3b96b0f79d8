/*
 * Wraps a MapDisplay.Scale_t pointer that starts out null. Reset() passes null on to Reset, and
 * Dispose follows the same disposing split as the other handles, suppressing finalization after an
 * explicit call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class ScaleHandle : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)-1;

        private unsafe MapDisplay.Scale_t* mPtr;

        public unsafe ScaleHandle()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // ReleaseResources runs only on an explicit dispose; the other path calls
            // ReleaseNativeResources alone.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize((object)this);
        }
    }
}
