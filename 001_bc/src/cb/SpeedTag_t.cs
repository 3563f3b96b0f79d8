/*
 * Holds a speed multiplier that is set once at construction.
 */
namespace cb
{
	class SpeedTag_t
	{
		private double mMultiplier;

		public double Multiplier
		{
			get { return mMultiplier; }
		}

		public SpeedTag_t(double aMultiplier)
		{
			this.mMultiplier = aMultiplier;
		}
	}
}
