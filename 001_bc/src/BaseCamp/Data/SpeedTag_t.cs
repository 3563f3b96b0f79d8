namespace BaseCamp.Data
{
    /// <summary>
    /// Immutable holder for a speed multiplier that is fixed at construction.
    /// </summary>
    internal class SpeedTag_t
    {
        private double mMultiplier;

        /// <summary>Initializes a new instance of the <see cref="SpeedTag_t"/> class. </summary>
        /// <param name="aMultiplier">The speed multiplier to be associated with this speed tag.</param>
        public SpeedTag_t(double aMultiplier)
        {
            // The value is stored as given, with no range check, so zero or negative multipliers
            // are accepted.
            mMultiplier = aMultiplier;
        }

        /// <summary>
        /// The speed multiplier provided for this speed tag.
        /// </summary>
        public double Multiplier
        {
            get
            {
                return mMultiplier;
            }
        }
    }
}
