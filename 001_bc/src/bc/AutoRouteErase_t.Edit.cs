namespace bc
{
	/// <summary>
	/// The erasing itself: the segment between two positions on the active route, and its removal.
	/// </summary>
	partial class AutoRouteErase_t
	{
		/// <summary>
		/// Any change of the active route drops the erase preview the tool shows.
		/// </summary>
		private void RouteChanged()
		{
			FeatureEraseTool_t vTool = mTool;
			if (vTool != null)
			{
				vTool.FeatureChanged();
			}
		}

		public virtual unsafe App.Core.EraseSegmentResult* EraseSegment(App.Core.EraseSegmentResult* aResult, Geometry.Position_t* aStartSearchPosition, Geometry.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (!Module1.GetRouteManager().ActiveRouteIsKnown())
			{
				return aResult;
			}
			return Module1.RouteEraseSegment(aResult, Module1.GetRouteManager().ActiveRoute(), aStartSearchPosition, aStopSearchPosition, aTarget.NearestSearch);
		}

		/// <summary>
		/// Removes the part of the active route between the two positions; the route is
		/// recalculated over what remains.
		/// </summary>
		public virtual unsafe void Erase(Geometry.Position_t* aStartPosition, Geometry.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (Module1.GetRouteManager().ActiveRouteIsKnown())
			{
				Module1.EraseRouteSegment(Module1.GetRouteManager().ActiveRoute(), aStartPosition, aStopPosition);
			}
		}
	}
}
