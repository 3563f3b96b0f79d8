/*
 * Owns the mDisplayFeature handle. DisplayFeature returns the native pointer from
 * ctw.op_PointerDereference, Dispose(true) disposes the handle, and Release does nothing.
 */
#region

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using clr;
using map;

#endregion

namespace i;

internal class DisplayFeatureNodeTag_t : IDisposable
{
	private readonly ctw mDisplayFeature;

	public unsafe DisplayFeature_t* DisplayFeature => ctw.op_PointerDereference(mDisplayFeature);

	public void Release()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			((IDisposable)mDisplayFeature).Dispose();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
