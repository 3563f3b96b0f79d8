/*
 * Holds a native JNX overlay set that it adopts through the raw-pointer constructor, which stores
 * p unchanged with no copying or counting. Dispose(true) runs Destroy, and SuppressFinalize then
 * stops finalization. The finalizer path runs DestroyOnFinalize instead.
 */
namespace NativeInterop
{
    internal partial class JnxOverlayQueuePointer : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe Standard.JnxOverlaysSet* mPtr;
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
        static unsafe JnxOverlayQueuePointer() { mcFinalizedPtr = (void*)(-1); }
        public unsafe JnxOverlayQueuePointer(Standard.JnxOverlaysSet* p) { this.mPtr = p; }
    }
}
