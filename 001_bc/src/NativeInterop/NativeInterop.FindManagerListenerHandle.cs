/*
 * Owns a pointer to a native bc.FindManagerListener_t and frees it through ReleaseOnDispose on
 * explicit disposal, or through ReleaseOnFinalize from the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
namespace NativeInterop
{
	internal partial class FindManagerListenerHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.FindManagerListener_t* mPtr;

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

		    if (disposing)
		    {
		        ReleaseOnDispose();
		    }
		    else	//disposed from destructor
		    {
		        ReleaseOnFinalize();
		    }
		}

		public void Dispose()
		{
		    Dispose(true);
		    // Stops the finalizer branch from running after the explicit release.
		    GC.SuppressFinalize(this);
		}

		static unsafe FindManagerListenerHandle()
		{
		    // Sets the address of all ones, which is never equal to null.
		    mcFinalizedPtr = (void*)-1;
		}

		public unsafe FindManagerListenerHandle()
		{
		    mPtr = default(bc.FindManagerListener_t*);
		}

		public unsafe void Reset()
		{
		    this.Reset(null);
		}
	}
}
