/*
 * Wraps a pointer to a native KML ground-overlay id that may be null, as it is after the
 * parameterless constructor. op_Implicit and op_LogicalNot let callers test for null, and
 * Dispose(bool) releases through DestroyPointer or FinalizePointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class KmlGroundOverlayIdHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe gdb.KmlGroundOverlayId_t* mPtr;

		/// <summary>
		/// Returns the _safe_true marker when a pointer is held and _safe_false when it is null.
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

		static unsafe KmlGroundOverlayIdHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe KmlGroundOverlayIdHandle()
		{
			mPtr = null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		[SpecialName]
		public unsafe bool op_LogicalNot()
		{
			// The byte round trip gives true exactly when mPtr is null, the opposite of
			// op_Implicit.
			return (byte)((mPtr == null) ? 1 : 0) != 0;
		}

		public unsafe KmlGroundOverlayIdHandle(gdb.KmlGroundOverlayId_t* p)
		{
			mPtr = p;
		}
	}
}
