/*
 * Owns one PrintPagingManager_t and hands it out through op_MemberSelection. Reset swaps in
 * another manager and disposes the one it replaces. Dispose(true) runs Destruct, while the
 * finalizer path runs FinalizeNative.
 */
namespace NativeInterop
{
    using bc;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    internal partial class PagingManagerHandle : IDisposable
    {
        private PrintPagingManager_t mHandle;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destruct();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public PagingManagerHandle(PrintPagingManager_t aHandle)
        {
            this.mHandle = aHandle;
        }

        public void Reset(PrintPagingManager_t aHandle)
        {
            PrintPagingManager_t handle = this.mHandle;
            // Skipping disposal when the same handle is passed again keeps Reset(mHandle) from
            // destroying the object it then stores. A null old handle has nothing to release.
            if ((aHandle != handle) && (handle != null))
            {
                ((IDisposable) handle).Dispose();
            }
            this.mHandle = aHandle;
        }

        public void Reset()
        {
            this.Reset(null);
        }

        public PrintPagingManager_t op_MemberSelection()
        {
            return this.mHandle;
        }
    }
}
