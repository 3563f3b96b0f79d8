/*
 * Wraps a raw pointer to a gdi.Rect_t in a disposable managed object. The pointer starts as null
 * or as the value given to the constructor, and Dispose(bool) calls abkd when its flag is true and
 * abke otherwise.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cli;
using Microsoft.Win32;

namespace NativeInterop
{

	internal partial class NativeRectHolder : IDisposable
	{
		private unsafe gdi.Rect_t* mPtr;

		private unsafe static void* mcFinalizedPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				abkd();
			}
			else
			{
				abke();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe NativeRectHolder()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativeRectHolder()
		{
			mPtr = (gdi.Rect_t*)0;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		public unsafe NativeRectHolder(gdi.Rect_t* p)
		{
			mPtr = p;
		}
	}

}
