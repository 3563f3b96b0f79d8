/*
 * Holds a single ProfilePlotBase_t pointer with move semantics. The constructor that takes another
 * handle moves the pointer out of it, Release gives the pointer up to the caller, and Reset()
 * passes null on to Reset.
 */
using bc;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class ProfilePlotHandle : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)-1;

        private unsafe ProfilePlotBase_t* mPtr;

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize((object)this);
        }

        /// <summary>
        /// Nulling rhs.mPtr leaves the pointer held by this handle alone, so the two handles never
        /// share it.
        /// </summary>
        public unsafe ProfilePlotHandle(ProfilePlotHandle rhs)
        {
            ProfilePlotBase_t* tmpPtr = rhs.mPtr;
            rhs.mPtr = null;
            mPtr = tmpPtr;
        }

        public unsafe ProfilePlotHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// After this call the handle holds null and no longer refers to the returned pointer,
        /// which the caller now keeps.
        /// </summary>
        public unsafe ProfilePlotBase_t* Release()
        {
            ProfilePlotBase_t* res = mPtr;
            mPtr = null;
            return res;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }
    }
}
