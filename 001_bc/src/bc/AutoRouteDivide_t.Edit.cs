namespace bc
{
	/// <summary>
	/// The dividing itself: the division line and the split of the active route.
	/// </summary>
	partial class AutoRouteDivide_t
	{
		/// <summary>
		/// Any change of the active route drops the division line the tool shows.
		/// </summary>
		private void RouteChanged()
		{
			FeatureDivideTool_t vTool = mTool;
			if (vTool != null)
			{
				vTool.FeatureChanged();
			}
		}

		public virtual unsafe App.Core.DivisionLineResult* DivisionLine(App.Core.DivisionLineResult* aResult, Geometry.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (!Module1.GetRouteManager().ActiveRouteIsKnown())
			{
				return aResult;
			}
			return Module1.RouteDivisionLine(aResult, Module1.GetRouteManager().ActiveRoute(), aSearchPosition, aTarget.NearestSearch);
		}

		/// <summary>
		/// Splits the active route in two at the position.
		/// </summary>
		public virtual unsafe void Divide(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			if (Module1.GetRouteManager().ActiveRouteIsKnown())
			{
				Module1.DivideRoute(Module1.GetRouteManager().ActiveRoute(), aPosition);
			}
		}
	}
}
