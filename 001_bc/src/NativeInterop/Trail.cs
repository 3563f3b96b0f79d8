/*
 * Holds the native parts of a map trail. NativeSegments keeps segment data owned by the abstract
 * TrailIntf_t, and NativeTrailOverlay keeps the screen overlay owned by Trail_t. Trail_t refreshes
 * its overlay after map scale, screen size or drawing events. Disposal runs from the derived class
 * down: Trail_t cleans up, then the base releases the segments, then the overlay is released.
 */
using NativeInterop;
using geo;
using Standard;
using System;
namespace NativeInterop
{
	internal partial class NativeSegments : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe Standard.NativeValue* mPtr;
		public unsafe NativeSegments()
		{
			this.mPtr = null;
		}
		public unsafe void Reset()
		{
			this.Reset(null);
		}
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
		static unsafe NativeSegments()
		{
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
	}
	internal abstract partial class TrailIntf_t : IDisposable
	{
		protected readonly NativeSegments mSegments;
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The segments are disposed in a finally, so they are released even when
				// DisposeManaged throws.
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					((IDisposable)this.mSegments).Dispose();
				}
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	internal partial class NativeTrailOverlay : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe MapDisplay.Trail_t* mPtr;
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
		static unsafe NativeTrailOverlay()
		{
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
		public unsafe NativeTrailOverlay()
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
	internal partial class Trail_t : TrailIntf_t
	{
		private readonly NativeTrailOverlay mTrailOverlay;
		private unsafe MapDisplay.GeoProjectorIntf_t* mProjector;
		/// <summary>
		/// All three map event handlers only call UpdateOverlay, so the overlay is refreshed after
		/// any change of scale, screen size or drawing.
		/// </summary>
		private void HandleScaleUpdated()
		{
			this.UpdateOverlay();
		}
		private void HandleScreenSizeChanged()
		{
			this.UpdateOverlay();
		}
		private void MapFinishedDrawing()
		{
			this.UpdateOverlay();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					// Nested finally blocks keep the order: the base disposes mSegments before
					// mTrailOverlay is disposed, and each step runs even if the one before it
					// throws.
					try
					{
						base.Dispose(true);
					}
					finally
					{
						((IDisposable)this.mTrailOverlay).Dispose();
					}
				}
			}
			else
			{
				// The base ignores Dispose(false), so nothing is freed on this path.
				base.Dispose(false);
			}
		}
	}
}
