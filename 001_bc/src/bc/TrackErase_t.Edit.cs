namespace bc
{
	/// <summary>
	/// The erasing itself: the segment between two positions on the active track, and its removal.
	/// </summary>
	internal partial class TrackErase_t
	{
		/// <summary>
		/// Any change of the active track drops the erase preview the tool shows.
		/// </summary>
		private void TrackChanged()
		{
			FeatureEraseTool_t vTool = mTool;
			if (vTool != null)
			{
				vTool.FeatureChanged();
			}
		}

		/// <summary>
		/// The part of the active track between the points nearest the two search positions; without
		/// an active track the result stays empty.
		/// </summary>
		public virtual unsafe App.Core.EraseSegmentResult* EraseSegment(App.Core.EraseSegmentResult* aResult, Geometry.Position_t* aStartSearchPosition, Geometry.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return aResult;
			}
			return Module1.TrackEraseSegment(aResult, Module1.GetActiveData().ActiveTrack(), aStartSearchPosition, aStopSearchPosition, aTarget.NearestSearch);
		}

		/// <summary>
		/// Removes the points of the active track between the two positions.
		/// </summary>
		public virtual unsafe void Erase(Geometry.Position_t* aStartPosition, Geometry.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (Module1.GetActiveData().ActiveTrackIsKnown())
			{
				Module1.EraseTrackSegment(Module1.GetActiveData().ActiveTrack(), aStartPosition, aStopPosition);
			}
		}
	}
}
