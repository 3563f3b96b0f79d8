using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The map context menu's actions at the point that was right-clicked.
	/// </summary>
	internal partial class ToolBelt_t
	{
		/// <summary>
		/// Hands the click on to the move tool of the menu item's tool type; the tool that was
		/// selected comes back once the move completes.
		/// </summary>
		public void MoveWaypoint(object aToolType, Panel aControl, MouseEventArgs aArgs)
		{
			FeatureMovePointTool_t vTool = GetTool((ToolType_t)aToolType) as FeatureMovePointTool_t;
			if (vTool == null)
			{
				return;
			}
			SuspendForExternalOperation();
			mFeatureMoveTool = vTool;
			mFeatureMoveTool.MovePointComplete += new System.EventHandler(HandleMoveWaypointComplete);
			mFeatureMoveTool.MovePointFromExternalTool(aControl, aArgs);
		}

		/// <summary>
		/// Hands the click on to the insert tool of the menu item's tool type for one insert; the
		/// tool that was selected comes back once the insert completes.
		/// </summary>
		public void InsertPoint(object aToolType, Panel aControl, MouseEventArgs aArgs, ToolDomain_t aToolDomain)
		{
			FeatureInsertTool_t vTool = GetTool((ToolType_t)aToolType) as FeatureInsertTool_t;
			if (vTool == null)
			{
				return;
			}
			SuspendForExternalOperation();
			mFeatureInsertTool = vTool;
			mFeatureInsertTool.InsertComplete += new System.EventHandler(HandleInsertPointComplete);
			mFeatureInsertTool.InsertFromExternalTool(aControl, aArgs);
		}

		public unsafe void CreateWaypoint(Panel aControl, MouseEventArgs aArgs)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			Module1.CreateWaypointAtPosition(&vPosition);
		}

		public void SplitTrack(Panel aControl, MouseEventArgs aArgs)
		{
			DivideAt(ToolType_t.eTrackDivide, aControl, aArgs);
		}

		public void SplitRoute(Panel aControl, MouseEventArgs aArgs)
		{
			DivideAt(Module1.GetApplicationFeatures().DisplayAutoRouteTool() ? ToolType_t.eAutoRouteDivide : ToolType_t.eMarineRouteDivide, aControl, aArgs);
		}

		/// <summary>
		/// Splits the active track's segment under the click into two segments of the same track.
		/// </summary>
		public unsafe void SplitTrackSegment(Panel aControl, MouseEventArgs aArgs)
		{
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return;
			}
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			Module1.SplitTrackSegment(Module1.GetActiveData().ActiveTrack(), &vPosition, NearestSearchOf(aControl));
		}

		public unsafe void DeleteTrackPoint(Panel aControl, MouseEventArgs aArgs)
		{
			if (!Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return;
			}
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			Module1.DeleteTrackPoint(Module1.GetActiveData().ActiveTrack(), &vPosition, NearestSearchOf(aControl));
		}

		/// <summary>
		/// A detailed search for map points of the category around the click.
		/// </summary>
		public unsafe void FindNearestPlaces(Panel aControl, MouseEventArgs aArgs, mpl.Items_t aCategory)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			FindController_t.Instance.FindNear(new MapFeatureFindFilter_t((int)aCategory, 0), &vPosition);
		}

		public unsafe void StartTripFromHere(Panel aControl, MouseEventArgs aArgs)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			// The planner's gate is asked first: while it refuses no waypoint is made here.
			if (Module1.OkayToOpenTripPlanner())
			{
				Module1.GetTripPlannerManager().StartTripFromHere(Module1.WaypointAtPosition(&vPosition, NearestSearchOf(aControl)));
			}
		}

		public unsafe void StartTripToHere(Panel aControl, MouseEventArgs aArgs)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			if (Module1.OkayToOpenTripPlanner())
			{
				Module1.GetTripPlannerManager().StartTripToHere(Module1.WaypointAtPosition(&vPosition, NearestSearchOf(aControl)));
			}
		}

		/// <summary>
		/// Opens the map error report for the map position that was clicked.
		/// </summary>
		public unsafe void SendMapError(Panel aControl, MouseEventArgs aArgs)
		{
			geo.Position_t vPosition;
			Module1.ScreenToPosition(NearestSearchOf(aControl), aArgs.X, aArgs.Y, &vPosition);
			Module1.SendMapErrorReport(&vPosition);
		}

		private void DivideAt(ToolType_t aToolType, Panel aControl, MouseEventArgs aArgs)
		{
			FeatureDivideTool_t vTool = GetTool(aToolType) as FeatureDivideTool_t;
			if (vTool != null)
			{
				vTool.DivideAt(aControl, aArgs);
			}
		}

		/// <summary>
		/// The selected tool stops taking the panel's mouse until the external operation ends.
		/// </summary>
		private void SuspendForExternalOperation()
		{
			if (mSuspendedTool == ToolType_t.eUnknown)
			{
				mSuspendedTool = mSelectedType;
			}
			Select(ToolType_t.eNone);
		}

		private unsafe MapDisplay.NearestSearchIntf_t* NearestSearchOf(Panel aControl)
		{
			return mToolDictionary[ToolType_t.eHand].TargetOf(aControl).NearestSearch;
		}
	}
}
