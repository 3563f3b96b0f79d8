/*
 * Holds one pointer to a gdb.RouteWaypoint_t and passes it on move-style. The handle-taking
 * constructor takes the pointer from rhs and empties rhs, and Release hands the pointer out while
 * emptying this handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class RouteWaypointHandle : IDisposable
    {
        private static unsafe void * mcFinalizedPtr;

        private unsafe gdb.RouteWaypoint_t* mPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe RouteWaypointHandle()
        {
            RouteWaypointHandle.mcFinalizedPtr = (void*) new IntPtr(-1);
        }

        public unsafe RouteWaypointHandle(RouteWaypointHandle rhs)
        {
            gdb.RouteWaypoint_t* mPtr = rhs.mPtr;
            // rhs is emptied before this handle takes the pointer, so rhs holds nothing
            // afterwards.
            rhs.mPtr = null;
            this.mPtr = mPtr;
        }

        public unsafe RouteWaypointHandle(gdb.RouteWaypoint_t* p)
        {
            this.mPtr = p;
        }

        public unsafe gdb.RouteWaypoint_t* Release()
        {
            gdb.RouteWaypoint_t* result = this.mPtr;
            // After Release the caller holds the pointer and this handle is left empty.
            this.mPtr = null;
            return result;
        }
    }
}
