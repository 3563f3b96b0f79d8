/*
 * Holds a display group id and a native route id handle, exposing the handle's pointer and
 * releasing the handle on disposal.
 */
using System;
using System.Runtime.ExceptionServices;

namespace Routing
{
	internal class RouteInfoTag_t : IDisposable
	{
		private Guid mDisplayGroupId;

		private readonly NativeInterop.NativeRouteIdHandle mRouteId;

		public Guid DisplayGroupId
		{
			get
			{
				return mDisplayGroupId;
			}
		}

		public unsafe Database.RouteId_t* RouteId
		{
			get
			{
				return mRouteId.Get();
			}
		}

		public void NoOp()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Only a true argument releases the handle; with false, nothing is released here.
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
}
