using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	partial class HandTool_t
	{
		/// <summary>
		/// The hand pans with its open and closed hand cursors; its waypoint and trackpoint move
		/// and route and track insert sub-tools follow its selection; it starts with no panels, no
		/// position and no edit action.
		/// </summary>
		public HandTool_t()
		{
			mWaypointMovePoint = new WaypointMovePoint_t();
			mTrackMovePoint = new TrackMovePoint_t();
			mRouteInsert = new CommonRouteInsert_t();
			mTrackInsert = new TrackInsert_t();
			mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
			mClosedCursor = Module1.GetCursorFactory().HandToolClosed();
			mPopupLists = new Dictionary<Panel, PopupList_t>();
			mLastPosition = new PositionHandle();
			mEditAction = EditAction_t.eNone;
		}
	}
}
