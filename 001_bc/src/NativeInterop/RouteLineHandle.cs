/*
 * Wraps a native RouteLine_t pointer as a disposable managed handle: the pointer starts null, the
 * bool and ! operators report whether it is set, and disposal picks one release path for explicit
 * Dispose and another for finalization.
 */
using System;

namespace NativeInterop
{
    internal unsafe partial class RouteLineHandle : IDisposable
    {
        private static void* mcFinalizedPtr = (void*)(-1);

        // value that encapsulates the object (a non-garbage collected pointer)
        private gdb.RouteLine_t* mPtr;

        // default constructor
        public RouteLineHandle()
        {
            mPtr = null;
        }

        // clear
        public void Reset()
        {
            Reset(null);
        }

        // implicit cast to bool
        public static implicit operator bool(RouteLineHandle aHandle)
        {
            return aHandle.mPtr != null;
        }

        // boolean !
        public static bool operator !(RouteLineHandle aHandle)
        {
            return aHandle.mPtr == null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal has already released through the dispose path, so the finalizer is
            // suppressed to keep the finalize path from also running.
            GC.SuppressFinalize(this);
        }

        ~RouteLineHandle()
        {
            Dispose(false);
        }
    }
} // namespace NativeInterop
