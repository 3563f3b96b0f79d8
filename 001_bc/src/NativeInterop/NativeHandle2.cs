/*
 * Holds a pointer to a native geo.UserDatum_t, null at construction, and a static sentinel pointer
 * set once to -1. Dispose() passes true, so Destroy runs and finalization is then suppressed;
 * Dispose(false) runs FinalizeNative instead.
 */
using System;

namespace NativeInterop
{
    internal unsafe partial class NativeHandle2 : IDisposable
    {
        unsafe private geo.UserDatum_t* mPtr;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
			if (A_0) {
				Destroy();
				return;
			}
			FinalizeNative();
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

        static unsafe private void* mcFinalizedPtr;

        unsafe public NativeHandle2() { mPtr = null; }

        static unsafe NativeHandle2()
		{
			mcFinalizedPtr = (void*)-1;
		}
    }
}
