namespace bc
{
	/// <summary>
	/// The dividing itself: the division line and the split of the active track.
	/// </summary>
	internal partial class TrackDivide_t
	{
		/// <summary>
		/// Any change of the active track drops the division line the tool shows.
		/// </summary>
		private void TrackChanged()
		{
			FeatureDivideTool_t vTool = mTool;
			if (vTool != null)
			{
				vTool.FeatureChanged();
			}
		}

		/// <summary>
		/// The line on the active track nearest the search position where a divide would cut it;
		/// without an active track the result stays empty.
		/// </summary>
		public virtual unsafe App.Core.DivisionLineResult* DivisionLine(App.Core.DivisionLineResult* aResult, Geometry.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return aResult;
			}
			return Module1.TrackDivisionLine(aResult, Module1.GetActiveData().ActiveTrack(), aSearchPosition, aTarget.NearestSearch);
		}

		/// <summary>
		/// Splits the active track in two at the position.
		/// </summary>
		public virtual unsafe void Divide(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (Module1.GetActiveData().ActiveTrackIsKnown())
			{
				Module1.DivideTrack(Module1.GetActiveData().ActiveTrack(), aPosition);
			}
		}
	}
}
