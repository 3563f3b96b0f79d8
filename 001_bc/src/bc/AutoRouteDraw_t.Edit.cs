using NativeInterop;

namespace bc
{
	/// <summary>
	/// Start holds the first point as an initial route of its own (dropped if the selection, the
	/// display group or the database changes first); the first AddPoints commits it as the active
	/// route, and later ones append to that.
	/// </summary>
	unsafe partial class AutoRouteDraw_t
	{
		public override bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			// A route still held from an earlier start is let go quietly: this start replaces it.
			RemoveInitialHandlers();
			mRoute.Reset();
			gdb.Route_t* vRoute = Module1.CreateInitialRoute(aPolyline, aNearestResultIntf);
			if (vRoute == null)
			{
				return false;
			}
			mRoute.Reset(vRoute);
			Module1.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(HandleSelectionChanged);
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupChanged);
			Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
			Started = true;
			return true;
		}

		public override bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			gdb.Route_t* vInitial = mRoute.Get();
			if (vInitial != null)
			{
				// The initial route goes into the database and becomes the active route; from then
				// on its own events end the drawing.
				RemoveInitialHandlers();
				bool vCommitted = Module1.CommitInitialRoute(vInitial, aPolyline, aNearestResultIntf);
				mRoute.Reset();
				if (vCommitted)
				{
					AttachRouteEvents();
				}
				return vCommitted;
			}
			if (!CanContinueAdding())
			{
				return false;
			}
			mEditing = true;
			try
			{
				return Module1.AppendRouteVias(Module1.GetRouteManager().ActiveRoute(), aPolyline, aNearestResultIntf);
			}
			finally
			{
				mEditing = false;
			}
		}

		/// <summary>
		/// A single point never makes a route: an initial route still held is dropped.
		/// </summary>
		public override void Finish()
		{
			RemoveInitialHandlers();
			mRoute.Reset();
			base.Finish();
		}

		/// <summary>
		/// An initial route never committed is dropped with the worker.
		/// </summary>
		private void ReleaseResources()
		{
			RemoveInitialHandlers();
			mRoute.Reset();
		}
	}
}
