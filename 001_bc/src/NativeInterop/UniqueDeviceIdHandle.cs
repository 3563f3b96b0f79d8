/*
 * Owns one native unique-device-id pointer in the same way as the capability-list handle:
 * Dispose(true) releases it through ReleasePointer, Dispose(false) goes to FinalizePointer, and
 * the parameterless constructor starts with no pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class UniqueDeviceIdHandle : IDisposable
    {
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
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
            // Reached only when Dispose(true) returns, so a throwing ReleasePointer leaves
            // finalization registered.
            GC.SuppressFinalize(this);
        }

        private unsafe win.UniqueDeviceId_t* mPtr;
        unsafe
        private static void* mcFinalizedPtr;
        unsafe
        static UniqueDeviceIdHandle() {
            mcFinalizedPtr = (void*)(-1);
        }
        unsafe
        public UniqueDeviceIdHandle(win.UniqueDeviceId_t* p) {
            mPtr = p;
        }
        unsafe
        public void Reset()
        {
            Reset(null);
        }
        unsafe
        public UniqueDeviceIdHandle() {
            mPtr = null;
        }
    }
}
