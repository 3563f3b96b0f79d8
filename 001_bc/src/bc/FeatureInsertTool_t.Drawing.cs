namespace bc
{
	/// <summary>
	/// The drawing updates the feature workers send back to the tool.
	/// </summary>
	partial class FeatureInsertTool_t
	{
		/// <summary>
		/// Keeps what was drawn so far and ends the drawing, as the Escape key does.
		/// </summary>
		public virtual void CompleteDrawing()
		{
			if (mStarted)
			{
				Finish();
			}
			AbortDrawing();
		}

		/// <summary>
		/// Moves the rubber band's start to the position, with no far end anchored.
		/// </summary>
		public virtual unsafe void ReAnchor(Geometry.Position_t* aPosition)
		{
			ReAnchor(aPosition, null);
		}
	}
}
