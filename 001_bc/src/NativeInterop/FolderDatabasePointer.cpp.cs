/*
 * Holds one native folder database implementation pointer, which starts null from the default
 * constructor. Reset() passes null to the pointer overload of Reset. Explicit Dispose runs
 * Destroy, the finalizer path runs DestroyOnFinalize, and SuppressFinalize keeps a disposed
 * wrapper from being finalized.
 */
namespace NativeInterop
{
    internal partial class FolderDatabasePointer : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe bc.FolderDatabaseImpl_t* mPtr;
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
            }
            else
            {
                this.DestroyOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        static unsafe FolderDatabasePointer() { mcFinalizedPtr = (void*)(-1); }
        public unsafe FolderDatabasePointer() { this.mPtr = null; }
        public unsafe void Reset() { this.Reset(null); }
    }
}
