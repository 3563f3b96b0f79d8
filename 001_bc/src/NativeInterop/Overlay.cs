/*
 * Pairs a holder for a native overlay pointer with Overlay_t, which moves that overlay on screen.
 * Overlay_t owns its NativeOverlay and disposes it after its own managed cleanup. NativeOverlay
 * starts with a null pointer and follows the same dispose pattern as the other native holders.
 */
using System;
using NativeInterop;
namespace NativeInterop
{
	internal partial class NativeOverlay : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe MapDisplay.Overlay_t* mPtr;
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeNative();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		static unsafe NativeOverlay()
		{
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
		public unsafe NativeOverlay()
		{
			this.mPtr = null;
		}
		public unsafe void Reset()
		{
			this.Reset(null);
		}
	}
}
namespace bc
{
	internal partial class Overlay_t : OverlayIntf_t, IDisposable
	{
		private readonly NativeOverlay mOverlay;
		/// <summary>
		/// Moves the overlay to a point in screen coordinates.
		/// </summary>
		public virtual unsafe void Position(System.Drawing.Point aPoint)
		{
			Module1.SetOverlayPosition(this.mOverlay.op_MemberSelection(), aPoint.X, aPoint.Y);
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally disposes mOverlay even when DisposeManaged throws; Dispose(false)
				// does nothing in this class.
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					((IDisposable)this.mOverlay).Dispose();
				}
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
