namespace bc
{
	/// <summary>
	/// The active-route events a drawing follows (subclasses attach them once their route is the
	/// active one; Finish detaches them).
	/// </summary>
	abstract partial class RouteDraw_t
	{
		/// <summary>
		/// Set while the subclass edits the route itself, so its own update does not abort it.
		/// </summary>
		protected bool mEditing;

		protected void AttachRouteEvents()
		{
			Module1.GetRouteManager().Events().BeforeActiveRouteChange += RouteChanged;
			Module1.GetRouteManager().Events().ActiveRouteUpdated += RouteUpdated;
			Module1.GetRouteManager().Events().ActiveRouteDeleted += RouteDeleted;
		}

		/// <summary>
		/// Another route becoming active completes the route being drawn.
		/// </summary>
		protected void RouteChanged()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null)
			{
				vTool.CompleteDrawing();
			}
		}

		/// <summary>
		/// An edit from elsewhere aborts the drawing.
		/// </summary>
		protected void RouteUpdated()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null && !mEditing)
			{
				vTool.AbortDrawing();
			}
		}

		protected void RouteDeleted()
		{
			FeatureDrawingUpdateIntf_t vTool = mTool;
			if (vTool != null)
			{
				vTool.AbortDrawing();
			}
		}

		/// <summary>
		/// A drawing still running when the worker goes lets go of the route events.
		/// </summary>
		private void ReleaseResources()
		{
			if (mStarted)
			{
				Finish();
			}
			mTool = null;
		}
	}
}
