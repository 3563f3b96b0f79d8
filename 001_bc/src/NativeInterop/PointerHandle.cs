/*
 * Owns one native capability-list pointer. The public Dispose runs ReleasePointer through
 * Dispose(true) and then suppresses finalization, while a Dispose(false) call goes to
 * FinalizePointer instead.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class PointerHandle : IDisposable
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
            // GC.SuppressFinalize comes after Dispose(true), so finalization is cancelled only
            // once ReleasePointer has returned without throwing.
            GC.SuppressFinalize(this);
        }

        private unsafe Standard.CapabilityList* mPtr;
        unsafe
        private static void* mcFinalizedPtr;
        unsafe
        static PointerHandle() {
            mcFinalizedPtr = (void*)(-1);
        }
        unsafe
        public PointerHandle(Standard.CapabilityList* p) {
            mPtr = p;
        }
        unsafe
        public void Reset()
        {
            Reset(null);
        }
    }
}
