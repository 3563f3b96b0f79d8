namespace bc
{
	/// <summary>
	/// Drawing a new track: Start makes it from the first points, AddPoints appends to it, and the
	/// active-track events end the drawing (Finish detaches them again).
	/// </summary>
	internal partial class TrackDraw_t
	{
		/// <summary>
		/// Set while this tool edits the track itself, so its own update does not abort it.
		/// </summary>
		private bool mEditing;

		/// <summary>
		/// Makes a new track from the polyline, which becomes the active track, and follows that
		/// track's events until Finish.
		/// </summary>
		public virtual unsafe bool Start(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (!Module1.StartTrack(aPolyline, aNearestResultIntf))
			{
				return false;
			}
			Module1.GetActiveData().Events().BeforeActiveTrackChange += new ActiveDataEventHandler_t(this.HandleTrackChanged);
			Module1.GetActiveData().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(this.HandleTrackUpdated);
			Module1.GetActiveData().Events().ActiveTrackDeleted += new ActiveDataEventHandler_t(this.HandleTrackDeleted);
			return true;
		}

		/// <summary>
		/// Appends the polyline to the active track; false when no track is being drawn.
		/// </summary>
		public virtual unsafe bool AddPoints(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (!CanContinueAdding())
			{
				return false;
			}
			mEditing = true;
			try
			{
				return Module1.AppendTrackPoints(Module1.GetActiveData().ActiveTrack(), aPolyline, aNearestResultIntf);
			}
			finally
			{
				mEditing = false;
			}
		}

		/// <summary>
		/// Another track becoming active completes the track being drawn.
		/// </summary>
		private void HandleTrackChanged()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null)
			{
				vTool.CompleteDrawing();
			}
		}

		/// <summary>
		/// An edit from elsewhere or a deletion of the track being drawn aborts the drawing.
		/// </summary>
		private void HandleTrackUpdated()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null && !mEditing)
			{
				vTool.AbortDrawing();
			}
		}

		private void HandleTrackDeleted()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null)
			{
				vTool.AbortDrawing();
			}
		}
	}
}
