/*
 * Wraps a native pointer to a map display feature, exposes it as a raw pointer, and disposes the
 * pointer wrapper on explicit disposal.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using NativeInterop;

namespace bz
{
	class DisplayFeatureNodeTag_t : IDisposable
	{
		readonly NativePointer2 mDisplayFeature;

		public unsafe MapDisplay.DisplayFeature_t* DisplayFeature
		{
			// Reads the raw pointer through the wrapper's dereference operator.
			get { return NativePointer2.op_PointerDereference(mDisplayFeature); }
		}

		public void Abort()
		{

		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Only a true argument disposes the wrapper; false releases nothing.
			if (disposing)
			{
				((IDisposable)mDisplayFeature).Dispose();
			}
		}

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
