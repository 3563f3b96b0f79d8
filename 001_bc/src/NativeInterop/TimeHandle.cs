/*
 * Owns one native time value pointer with the same disposal pattern: the disposing path calls
 * ReleasePointer, the other path calls ReleasePointerOnFinalize, and Dispose() suppresses
 * finalization after releasing.
 */
namespace NativeInterop
{
    using System;
    using System.Runtime.ExceptionServices;


    internal unsafe partial class TimeHandle : IDisposable
    {

        private static void* mcFinalizedPtr;
        private App.Core.Time_t* mPtr;

        static TimeHandle()
        {
        mcFinalizedPtr = (void*)(-1);
        }

        public TimeHandle(App.Core.Time_t* p)
        {
        mPtr = p;
        }

        public TimeHandle()
        {
        // TrackTag_t creates its start time through this constructor, so StartTimeKnown is false
        // until a pointer is set.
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
        // Delegates to the pointer overload with null.
        Reset(null);
        }
    
    }

}
