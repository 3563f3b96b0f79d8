/*
 * Holds one native database pointer. The copy constructor and op_Assign move the pointer out of
 * the source and leave the source null, and Release gives it to the caller without freeing it. The
 * raw-pointer constructor adopts p exactly as given. Explicit Dispose goes to Destroy, and the
 * finalizer path goes to DestroyOnFinalize.
 */
namespace NativeInterop
{
    internal partial class DatabasePointer : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe gfi.Database_t* mPtr;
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
        static unsafe DatabasePointer() { mcFinalizedPtr = (void*)(-1); }
        public unsafe DatabasePointer() { this.mPtr = null; }
        public unsafe DatabasePointer(DatabasePointer rhs)
        {
            gfi.Database_t* database = rhs.mPtr;
            rhs.mPtr = null;
            this.mPtr = database;
        }
        public unsafe DatabasePointer(gfi.Database_t* p) { this.mPtr = p; }
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe DatabasePointer op_Assign(DatabasePointer aPtr)
        {
            gfi.Database_t* database = aPtr.mPtr;
            aPtr.mPtr = null;
            this.Reset(database);
            return this;
        }
        public unsafe gfi.Database_t* Release()
        {
            gfi.Database_t* result = this.mPtr;
            this.mPtr = null;
            return result;
        }
        public unsafe void Reset() { this.Reset(null); }
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool op_LogicalNot() { return (byte)(((nint)this.mPtr != 0) ? 0 : 1) != 0; }
    }
}
