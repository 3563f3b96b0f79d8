/*
 * Owns a native fnd.Manager_t pointer that starts as null. Dispose(true) routes to DestroyManager
 * and Dispose(false) to FinalizeManager, while Reset() forwards a null pointer to the Reset
 * overload.
 */
using System;

namespace NativeInterop
{
    partial class ManagerHandle : IDisposable
    {
        static unsafe void* mcFinalizedPtr;

        unsafe fnd.Manager_t* mPtr;

        #region IDisposable Members

        protected virtual void Dispose(bool aDispose)
        {
            if (aDispose)
            {
                DestroyManager();
            }
            else
            {
                FinalizeManager();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        static unsafe ManagerHandle()
        {
            // Set once for the type, before any instance exists, to the all-ones address so it
            // cannot be mistaken for null.
            mcFinalizedPtr = ((void*)(-1));
        }

        public unsafe ManagerHandle()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }
    }
}
