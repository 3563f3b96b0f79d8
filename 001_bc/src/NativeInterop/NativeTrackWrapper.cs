/*
 * Owns a pointer to a native gdb.Track_t and frees it through the usual dispose pattern.
 * Dispose(true) routes to OnDispose, and the finalizer's Dispose(false) routes to OnFinalize.
 * Suppressing finalization after a successful Dispose means the finalizer path is skipped from
 * then on.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    /// <summary>
    /// Owning wrapper around a native track.
    /// </summary>
    internal partial class NativeTrackWrapper : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe gdb.Track_t* mPtr;

        static unsafe NativeTrackWrapper()
        {
            // The all-ones address, kept apart from null.
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe NativeTrackWrapper(gdb.Track_t* p)
        {
            // No check is made here, so a null pointer is accepted.
            mPtr = p;
        }

        ~NativeTrackWrapper()
        {
            Dispose(false);
        }

        public unsafe void Reset()
        {
            // Forwards to the Reset overload that takes a pointer, giving it null.
            Reset(null);
        }

        public void Dispose()
        {
            Dispose(true);
            // If Dispose(true) throws, this line is skipped and the finalizer will run OnFinalize
            // later.
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
    }
}
