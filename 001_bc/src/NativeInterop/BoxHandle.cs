/*
 * Holds a native Box_t pointer. Dispose(true) cleans it up through Destroy, the non-disposing path
 * goes to FinalizeNative, and Reset() passes null to the pointer-taking Reset.
 */
namespace NativeInterop
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using geo;
	
	internal partial class BoxHandle : System.IDisposable
	{
		private static unsafe void* mcFinalizedPtr = (int*)-1;
		private unsafe Box_t* mPtr;
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				FinalizeNative();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			// Called after Dispose(true), so the object leaves finalization only once the cleanup
			// has run.
			GC.SuppressFinalize(this);
		}
		
		// Initializing constructor 
		public unsafe BoxHandle(Box_t* p)
		{
			mPtr = p;
		}
		
		// Reset member functions 
		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}
