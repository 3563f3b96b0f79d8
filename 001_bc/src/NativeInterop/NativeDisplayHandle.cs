/*
 * Wraps a native map display pointer that starts out null. Dispose() releases it through
 * ReleasePointer, the finalizer path (Dispose(false)) uses FinalizePointer instead, and the
 * parameterless Reset passes null to the Reset overload.
 */
using System;

namespace NativeInterop
{
    internal partial class NativeDisplayHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe bc.MapDisplay_t* mPtr;

        static unsafe NativeDisplayHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe NativeDisplayHandle()
        {
            mPtr = null;
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                ReleasePointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }
    }
}
