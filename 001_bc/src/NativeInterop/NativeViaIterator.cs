/*
 * Holds a pointer to a gdb::Route_t::via_iterator that is null after construction, and releases it
 * through Dispose. Dispose(true) destroys it and suppresses finalization, while Dispose(false)
 * only finalizes it. Reset() hands null to the Reset overload, and CommonRouteInsert_t calls it to
 * drop its closest leg.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

/// <summary>C++ class gdb::Route_t::via_iterator ported to CLR</summary>

namespace NativeInterop
{
	//------------------------------------
	// gdb::Route_t::via_iterator - port
	//------------------------------------
	internal unsafe partial class NativeViaIterator : IDisposable
	{
		//Constructor
		public unsafe NativeViaIterator()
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
		
		static NativeViaIterator()
		{
			mcFinalizedPtr = (void*)((IntPtr)(-1));
		}
		
		//Reset
		public unsafe void Reset()
		{
			Reset(null);
		}
		
		//Member Variables
		private unsafe gdb.Route_t.via_iterator* mPtr;
	}
}
