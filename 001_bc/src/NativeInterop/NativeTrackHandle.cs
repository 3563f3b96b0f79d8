/*
 * Holds one native track id pointer and releases it on disposal: Dispose() runs Dispose(true),
 * which calls ReleasePointer, then suppresses finalization, while Dispose(false) calls
 * ReleasePointerOnFinalize instead.
 */
namespace NativeInterop
{
    using System;
    using System.Runtime.ExceptionServices;


    internal unsafe partial class NativeTrackHandle : IDisposable
    {

        private static void* mcFinalizedPtr;
        private gdb.TrackId_t* mPtr;

        static NativeTrackHandle()
        {
        // Shared by all instances and set once; the all-ones address differs from null.
        mcFinalizedPtr = (void*)(-1);
        }

        public NativeTrackHandle(gdb.TrackId_t* p)
        {
        mPtr = p;
        }

        public NativeTrackHandle()
        {
        mPtr = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        if (disposing)
        {
            ReleasePointer();
        }
        else
        {
            ReleasePointerOnFinalize();
        }
        }

        public void Dispose()
        {
        Dispose(true);
        System.GC.SuppressFinalize(this);
        }

        public void Reset()
        {
        Reset(null);
        }

        /// <summary>
        /// True only when no pointer is held, as after the parameterless constructor.
        /// </summary>
        public bool op_LogicalNot()
        {
        return mPtr == null;
        }
    
    }

}
