namespace bc
{
	partial class AnimatorStatsToolbar_t
	{
		/// <summary>
		/// The distance, speed, bearing and time labels and values, as designed (hidden until
		/// an animation shows them).
		/// </summary>
		public AnimatorStatsToolbar_t()
		{
			InitializeComponent();
		}
	}
}
