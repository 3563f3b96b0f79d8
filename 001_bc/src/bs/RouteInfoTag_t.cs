/*
 * Holds a display group Guid and a route id wrapper. RouteId returns the pointer from
 * mRouteId.Get, Dispose(true) disposes mRouteId, and Release does nothing.
 */
#region

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using clr;
using gdb;

#endregion

namespace bs;

internal class RouteInfoTag_t : IDisposable
{
	private Guid mDisplayGroupId;

	private readonly aky mRouteId;

	public Guid DisplayGroupId => mDisplayGroupId;

	public unsafe RouteId_t* RouteId => mRouteId.Get();

	public void Release()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			((IDisposable)mRouteId).Dispose();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
