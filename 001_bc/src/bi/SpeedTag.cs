namespace bi { class SpeedTag_t { private double mMultiplier; public SpeedTag_t(double aMultiplier) { mMultiplier = aMultiplier; } public double Multiplier { get { return (mMultiplier); } } } }
