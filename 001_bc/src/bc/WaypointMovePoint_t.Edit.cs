namespace bc
{
	/// <summary>
	/// Moving the waypoint under the mouse: its symbol is the drag image (held in mImageItem while
	/// the drag lasts), and the drop moves it.
	/// </summary>
	internal partial class WaypointMovePoint_t
	{
		public WaypointMovePoint_t()
		{
			mImageItem = new NativeInterop.SharedImageHandle();
		}

		/// <summary>
		/// The waypoint's own release step before its image goes; it holds nothing else.
		/// </summary>
		private void Destruct()
		{
		}

		/// <summary>
		/// A waypoint has no line to show: the result stays empty unless a waypoint is near the
		/// position.
		/// </summary>
		public virtual unsafe App.Core.MoveLineResult* MoveLine(App.Core.MoveLineResult* aResult, Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			return Module1.WaypointMoveLine(aResult, aPosition, aTarget.NearestSearch);
		}

		public virtual unsafe gdi.DibSection_t* DragImage(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			return Module1.CreateWaypointDragImage(aPosition, aTarget.NearestSearch, mImageItem);
		}

		/// <summary>
		/// Moves the waypoint dragged from the old position to the new one and lets go of its image.
		/// </summary>
		public virtual unsafe void MovePoint(Geometry.Position_t* aOldPosition, Geometry.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget)
		{
			Module1.MoveWaypoint(aOldPosition, aNewPosition, aTarget.NearestSearch);
			mImageItem.Set(null);
		}
	}
}
