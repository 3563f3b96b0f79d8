namespace bc
{
	/// <summary>
	/// The plot's state as the profile window asks for it: whether it holds any data, and the
	/// animator's marker (the distance the map animator has reached along the profile), which the
	/// plot draws and the control repaints.
	/// </summary>
	internal abstract unsafe partial class ProfileControl_t
	{
		/// <summary>
		/// True while no routes or tracks have made a plot.
		/// </summary>
		public bool Empty()
		{
			return this.mProfilePlot.Get() == null;
		}

		public void AnimatorCleared()
		{
			if (this.mProfilePlot.Get() != null)
			{
				Module1.ClearProfileAnimatorDistance(this.mProfilePlot.Get());
				this.Invalidate();
			}
		}

		/// <param name="aCurrentDistance">the animator's distance along the profile, in metres</param>
		public void AnimatorDistanceUpdated(double aCurrentDistance)
		{
			if (this.mProfilePlot.Get() != null)
			{
				Module1.SetProfileAnimatorDistance(this.mProfilePlot.Get(), aCurrentDistance);
				this.Invalidate();
			}
		}
	}
}
