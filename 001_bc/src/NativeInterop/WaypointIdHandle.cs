/*
 * Holds one native WaypointId_t pointer with move semantics. The handle-taking constructor and
 * op_Assign take the source's pointer and leave the source empty. Release hands the pointer to the
 * caller, and Dispose(true) goes through Destroy.
 */
namespace NativeInterop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using _WaypointId_t = gdb.WaypointId_t;
	
	internal partial class WaypointIdHandle : System.IDisposable
	{
		private unsafe _WaypointId_t* mPtr;
		private static unsafe void* mcFinalizedPtr = (int*)-1;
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
			GC.SuppressFinalize(this);
		}
		
		// Initializing constructor 
		public unsafe WaypointIdHandle()
		{
			mPtr = null;
		}
		
		// Reset member functions 
		public unsafe void Reset()
		{
			Reset(null);
		}
		
		public unsafe WaypointIdHandle(_WaypointId_t* p)
		{
			mPtr = p;
		}
		
		[SpecialName]
		public unsafe string op_Implicit()
		{
			// A held pointer picks the true value and null picks the false one.
			string result = mPtr != null ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
			return result ;
		}
		
		// Initializing constructor 
		public unsafe WaypointIdHandle(WaypointIdHandle rhs)
		{
			{
				_WaypointId_t* locTmpPtr_1 = rhs.mPtr;
				// The source is emptied so that only this handle holds the pointer afterwards.
				rhs.mPtr = null;
				mPtr = locTmpPtr_1;
			}
		}
		
		[SpecialName]
		public unsafe WaypointIdHandle op_Assign(WaypointIdHandle aPtr)
		{
			_WaypointId_t* locTmpPtr_0 = aPtr.mPtr;
			aPtr.mPtr = null;
			// The source is emptied before Reset, so when aPtr is this handle, Reset sees an empty
			// handle and gets the pointer back.
			Reset(locTmpPtr_0);
			return this;
		}
		
		public unsafe _WaypointId_t* Release()
		{
			// The caller now holds the pointer, and this handle is left empty.
			_WaypointId_t* old = mPtr;
			mPtr = null;
			return old;
		}
		
		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_LogicalNot()
		{
			// True when no pointer is held.
			return mPtr == (int*)0;
		}
	}
}
