/*
 * Holds a pointer to native overlay change info, supplied through the constructor. op_Implicit
 * reports whether it is non-null, and disposal hands it to DestroyPointer, or to FinalizePointer
 * when Dispose gets false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class OverlayChangeInfoHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe map.OverlayChangeInfo_t* mPtr;

		/// <summary>
		/// A null pointer yields _safe_false and any other yields _safe_true.
		/// </summary>
		[SpecialName]
		public unsafe string op_Implicit()
		{
			string op_Implicit;
			if (mPtr != null)
			{
				op_Implicit = msclr._detail_class._safe_true;
			}
			else
			{
				op_Implicit = msclr._detail_class._safe_false;
			}
			return op_Implicit;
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

		static unsafe OverlayChangeInfoHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe OverlayChangeInfoHandle(map.OverlayChangeInfo_t* p)
		{
			mPtr = p;
		}
	}
}
