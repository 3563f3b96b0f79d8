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
		/// <summary>
		/// Puts the overlay's image on the screen spot of its anchor, shifted by the image offset.
		/// The projector the view hands out is this caller's to free.
		/// </summary>
		private unsafe void UpdatePosition()
		{
			Position_t* position = PositionHandle.op_PointerDereference(this.mPosition);
			if (position == null || this.mMapView == null)
			{
				return;
			}
			var projector = this.mMapView.Projector();
			try
			{
				Point point = Module1.ProjectPosition(projector, position);
				Module1.SetOverlayPosition(this.mOverlay.op_MemberSelection(), point.X - this.mImageOffset.Width, point.Y - this.mImageOffset.Height);
			}
			finally
			{
				Module1.delete(projector);
			}
		}
		private void DisposeManaged()
		{
			if (this.mMapView != null)
			{
				this.mMapView.Events().ScaleUpdated -= new ScaleUpdatedHandler_t(this.ScaleUpdated);
				this.mMapView.Events().ScreenSizeChanged -= new ScreenSizeHandler_t(this.ScreenSizeChanged);
				this.mMapView.Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(this.MapFinishedDrawing);
				this.mMapView = null;
			}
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
