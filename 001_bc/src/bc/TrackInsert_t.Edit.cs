namespace bc
{
	/// <summary>
	/// Inserting points into the active track: CanInsert finds where the mouse is between two
	/// track points, Start and AddPoints put the points in there, one after the other.
	/// </summary>
	internal partial class TrackInsert_t
	{
		public TrackInsert_t()
		{
			mTrackFilter = new NativeInterop.NativeResource();
		}

		/// <summary>
		/// True when the active track has a segment near the search position: the index of the
		/// point after it is kept as the insert point, and the segment's two ends are put in
		/// aInsertLine for the rubber band.
		/// </summary>
		public virtual unsafe bool CanInsert(Geometry.Position_t* aSearchPosition, Geometry.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
		{
			Module1.ResetVectorEnd((Standard.NativePositionVector*)((byte*)aInsertLine + 4));
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				mInsertPointIndex = 0;
				return false;
			}
			mInsertPointIndex = Module1.FindTrackInsertIndex(Module1.GetActiveData().ActiveTrack(), aSearchPosition, aInsertLine, aTarget.NearestSearch);
			return mInsertPointIndex != 0;
		}

		public virtual unsafe bool Start(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			return AddPoints(aPolyline, aTarget, aNearestResultIntf);
		}

		/// <summary>
		/// Inserts the points at the insert index; the index moves past them, so the next points
		/// follow.
		/// </summary>
		public virtual unsafe bool AddPoints(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (!CanContinueAdding())
			{
				return false;
			}
			mAdding = true;
			int vInserted;
			try
			{
				vInserted = Module1.InsertTrackPoints(Module1.GetActiveData().ActiveTrack(), mInsertPointIndex, aPolyline);
			}
			finally
			{
				mAdding = false;
			}
			mInsertPointIndex += vInserted;
			return vInserted > 0;
		}
	}

	/// <summary>
	/// Moving a point of the active track: the move line runs through the point's neighbours.
	/// </summary>
	internal partial class TrackMovePoint_t
	{
		public virtual unsafe App.Core.MoveLineResult* MoveLine(App.Core.MoveLineResult* aResult, Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return aResult;
			}
			return Module1.TrackMoveLine(aResult, Module1.GetActiveData().ActiveTrack(), aPosition, aTarget.NearestSearch);
		}

		public virtual unsafe void MovePoint(Geometry.Position_t* aOldPosition, Geometry.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (Module1.GetActiveData().ActiveTrackIsKnown())
			{
				Module1.MoveTrackPoint(Module1.GetActiveData().ActiveTrack(), aOldPosition, aNewPosition);
			}
		}
	}
}
