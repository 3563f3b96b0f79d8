/*
 * Wraps an optional native pointer that is null after construction. Dispose() destroys it and
 * suppresses finalization, Dispose(false) only finalizes it, and Reset() hands null to the Reset
 * overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
	internal unsafe partial class NativeOverlayInfoList : IDisposable
	{
		//Constructor
		public unsafe NativeOverlayInfoList()
		{
			mPtr = null;
		}
		
		private static void* mcFinalizedPtr;
		//Dispose
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (!A_0)
			{
				FinalizePointer();
				return;
			}
			DestroyPointer();
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		static NativeOverlayInfoList()
		{
			// Set once for the type, before any instance exists, to the all-ones pointer value.
			mcFinalizedPtr = (void*)((IntPtr)(-1));
		}
		
		//Reset
		public unsafe void Reset()
		{
			Reset(null);
		}
		
		//Member Variables
		private unsafe Standard.NativeVector2* mPtr;
	}
}
