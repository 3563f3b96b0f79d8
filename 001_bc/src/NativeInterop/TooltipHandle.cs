/*
 * Stores a native tooltip pointer and calls Init straight after; disposal follows DestroyPointer
 * when disposing and FinalizePointer otherwise.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class TooltipHandle : IDisposable
	{
		private unsafe map.TooltipIntf_t* mPtr;

		public unsafe TooltipHandle(map.TooltipIntf_t* p)
		{
			mPtr = p;
			// Init is called only after mPtr is set.
			Init();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
