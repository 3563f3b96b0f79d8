/*
 * Holds one native data store pointer and passes it on by moving it rather than sharing it. The
 * copy constructor takes rhs's pointer and empties rhs. Release hands the pointer to the caller
 * and empties this wrapper without freeing it. Explicit Dispose runs Destroy, and the finalizer
 * path runs DestroyOnFinalize.
 */
namespace NativeInterop
{
    internal partial class DataStorePointer : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe bc.DataStore_t* mPtr;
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
            // SuppressFinalize follows Dispose(true) so that the GC does not also finalize a
            // wrapper that is already disposed.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The all-ones pointer value, set once here and shared by every instance.
        /// </summary>
        static unsafe DataStorePointer() { mcFinalizedPtr = (void*)(-1); }
        public unsafe DataStorePointer() { this.mPtr = null; }
        public unsafe void Reset() { this.Reset(null); }
        public unsafe DataStorePointer(DataStorePointer rhs)
        {
            bc.DataStore_t* dataStore = rhs.mPtr;
            rhs.mPtr = null;
            this.mPtr = dataStore;
        }
        public unsafe bc.DataStore_t* Release()
        {
            bc.DataStore_t* result = this.mPtr;
            this.mPtr = null;
            return result;
        }
    }
}
