/*
 * Draw-tool behavior for tracks in the geodetic domain. It supports dragging, shows no popup list
 * or tooltip, accepts every insert, and lets adding continue only while an active track is known.
 * Whether the rubber band is annotated comes from the application features, and Finish
 * unsubscribes three track-event handlers.
 */
using System;

namespace bc
{
	internal partial class TrackDraw_t: FeatureDrawIntf_t, IDisposable
	{
		private FeatureDrawingUpdateIntf_t mTool;

public TrackDraw_t()
		{
		}

		private void ReleaseResources ()
		{
		}

		
		public virtual void Initialize (FeatureDrawingUpdateIntf_t aTool)
		{
			mTool = aTool;
		}

		
		public virtual ToolDomain_t ToolDomain ()
		{
			return ToolDomain_t.GeodeticToolDomain;
		}

		
		public virtual void Select ()
		{
		}

		
		public virtual void Deselect ()
		{
		}

		
		public virtual Boolean SupportsDragging ()
		{
			return true;
		}

		
		public virtual unsafe Boolean CanInsert (Geometry.Position_t* aPosition, Geometry.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
		{
			// Resets the end of the native position vector found 4 bytes into the insert polyline,
			// then always allows the insert.
			Module1.ResetVectorEnd((Standard.NativePositionVector*)((byte*)aInsertLine + 4));
			return true;
		}

		
		public virtual Boolean CanContinueAdding ()
		{
			Boolean mRetVal = false;
			// False when no active track is known, which stops further points from being added.
			mRetVal = Module1.GetActiveData().ActiveTrackIsKnown();
			return mRetVal;
		}

		
		public virtual void Finish ()
		{
			// Removing a handler that is not subscribed has no effect, so Finish can run even if
			// these handlers were never added.
			Module1.GetActiveData().Events().BeforeActiveTrackChange -= new ActiveDataEventHandler_t(this.HandleTrackChanged);
			Module1.GetActiveData().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(this.HandleTrackUpdated);
			Module1.GetActiveData().Events().ActiveTrackDeleted -= new ActiveDataEventHandler_t(this.HandleTrackDeleted);
		}

		
		public virtual Boolean DisplayAnnotatedRubberBand ()
		{
			Boolean mRetVal = false;
			mRetVal = Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForTracks();
			return mRetVal;
		}

		
		public virtual Boolean DisplayPopupList ()
		{
			return false;
		}

		
		public virtual unsafe NativeInterop.MapTooltipIntf_t CreateTooltip (Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			return null;
		}


		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}


    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
	}

}
