/*
 * Exposes the native tooltip held by a TooltipHandle through Tooltip(), and disposes that handle
 * when Dispose() is called; Dispose(false) does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
	internal class MapTooltip_t : NativeInterop.MapTooltipIntf_t, IDisposable
	{
		private readonly NativeInterop.TooltipHandle mMapTooltip;

		public virtual unsafe map.TooltipIntf_t* Tooltip()
		{
			return NativeInterop.TooltipHandle.op_PointerDereference(mMapTooltip);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Only the disposing path touches the handle.
				mMapTooltip.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
