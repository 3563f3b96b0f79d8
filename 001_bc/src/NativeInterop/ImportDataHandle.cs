/*
 * Wraps a raw pointer to native import data in a disposable object. Dispose(true) routes to
 * DisposeManaged and Dispose(false) to DisposeNative, and Dispose suppresses finalization after
 * the managed path. Reset() forwards a null pointer to the Reset overload.
 */
using bc;
using System;
using System.Runtime.ExceptionServices;
using System.Security;

namespace NativeInterop
{
    internal partial class ImportDataHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe ImportData_t* mPtr;

        public unsafe ImportDataHandle(ImportData_t* p)
        {
            mPtr = p;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean A_0)
        {
            if (A_0)
                DisposeManaged();
            else
                DisposeNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The static constructor runs once per type and stores -1 as a pointer in mcFinalizedPtr,
        /// which all instances share.
        /// </summary>
        static unsafe ImportDataHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }
    }
}
