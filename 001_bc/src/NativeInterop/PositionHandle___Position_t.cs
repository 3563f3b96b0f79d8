/*
 * Wraps one native Position_t pointer as its sole owner. The constructor taking another handle and
 * op_Assign both move the pointer across and null the source handle. Release hands the pointer out
 * and stops owning it, and Reset installs a new one. Dispose(true) runs Destruct, while the
 * finalizer path runs FinalizeNative instead.
 */
namespace NativeInterop
{
    internal partial class PositionHandle : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)(-1);
        private unsafe geo.Position_t* mPtr;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destruct();
                return;
            }
            this.FinalizeNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Once Destruct has run, the finalizer has nothing left to do, so it is suppressed.
            System.GC.SuppressFinalize(this);
        }

        public unsafe PositionHandle(geo.Position_t* p)
        {
            this.mPtr = p;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        public unsafe PositionHandle()
        {
            this.mPtr = null;
        }

        public unsafe PositionHandle(PositionHandle rhs)
        {
            geo.Position_t* obj = rhs.mPtr;
            // The source is cleared before this handle takes the pointer, so only this handle goes
            // on to free it.
            rhs.mPtr = null;
            this.mPtr = obj;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe PositionHandle op_Assign(PositionHandle aPtr)
        {
            geo.Position_t* ptr = aPtr.mPtr;
            // The source is nulled before Reset takes over the pointer, so the moved pointer stays
            // with this handle alone.
            aPtr.mPtr = null;
            this.Reset(ptr);
            return this;
        }

        public unsafe geo.Position_t* Release()
        {
            geo.Position_t* result = this.mPtr;
            this.mPtr = null;
            return result;
        }
    }
}
