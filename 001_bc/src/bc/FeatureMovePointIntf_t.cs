namespace bc
{
	/// <summary>
	/// MoveLine, DragImage and MovePoint all take a ToolTarget_t alongside native positions.
	/// </summary>
	internal interface FeatureMovePointIntf_t
	{
		void Select();

		void Deselect();

		/// <summary>
		/// Takes a caller-supplied result buffer and returns a result pointer.
		/// </summary>
		unsafe App.Core.MoveLineResult* MoveLine(App.Core.MoveLineResult* aResult, Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);

		/// <summary>
		/// Gets an image of the entire object, potentially including differing drop areas depending on the pivot point. 
		/// </summary>
		/// <param name="aPosition">Pivot point of drag</param>
		/// <returns>image of the dragged feature</returns>
		unsafe gdi.DibSection_t* DragImage(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);

		/// <summary>
		/// Moves a point / cut and pastes a feature
		/// </summary>
		/// <param name="aOldPosition">Drag start</param>
		/// <param name="aNewPosition">Drop position</param>
		unsafe void MovePoint(Geometry.Position_t* aOldPosition, Geometry.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget);
	}
}
