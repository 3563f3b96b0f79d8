namespace bc
{
	/// <summary>
	/// The time unit ratios the code names as TimeUnits (the same as Module1's).
	/// </summary>
	internal static class TimeUnits
	{
		public const double SecondsPerMinute = Module1.SecondsPerMinute;
		public const double MinutesPerHour = Module1.MinutesPerHour;
		public const double HoursPerDay = Module1.HoursPerDay;
	}
}
