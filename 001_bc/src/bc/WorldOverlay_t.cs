using NativeInterop;
using geo;
using System;
using System.Drawing;
namespace bc
{
	internal partial class WorldOverlay_t : WorldOverlayIntf_t, IDisposable
	{
		private CommonMapView2d_t mMapView;
		private readonly NativeOverlay mOverlay;
		private readonly PositionHandle mPosition;
		private Size mImageOffset;
		/// <summary>
		/// The anchor is a world position, so any change of scale, size or redraw has to recompute
		/// the on-screen spot.
		/// </summary>
		private void ScaleUpdated()
		{
			this.UpdatePosition();
		}
		private void ScreenSizeChanged()
		{
			this.UpdatePosition();
		}
		private void MapFinishedDrawing()
		{
			this.UpdatePosition();
		}
		/// <summary>
		/// Keeps its own copy of the anchor and moves the overlay to its spot on the screen.
		/// </summary>
		public virtual unsafe void Position(Position_t* aPoint)
		{
			Position_t* myCopy = (Position_t*)Module1.@new((uint)sizeof(Position_t));
			*myCopy = *aPoint;
			this.mPosition.Reset(myCopy);
			this.UpdatePosition();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					try
					{
						((IDisposable)this.mPosition).Dispose();
					}
					finally
					{
						((IDisposable)this.mOverlay).Dispose();
					}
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
