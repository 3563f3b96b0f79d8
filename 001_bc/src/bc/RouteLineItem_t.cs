namespace bc
{
	/// <summary>
	/// One turn direction of a route as the directions list shows it: the instruction text and
	/// the leg's length and time, already formatted. The list shows the text.
	/// </summary>
	internal class RouteLineItem_t
	{
		private readonly string mText;
		private readonly string mLegLengthString;
		private readonly string mLegTimeString;

		public RouteLineItem_t(string aText, string aLegLengthString, string aLegTimeString)
		{
			mText = aText ?? string.Empty;
			mLegLengthString = aLegLengthString ?? string.Empty;
			mLegTimeString = aLegTimeString ?? string.Empty;
		}

		public string Text
		{
			get { return mText; }
		}

		public string LegLengthString
		{
			get { return mLegLengthString; }
		}

		public string LegTimeString
		{
			get { return mLegTimeString; }
		}

		public override string ToString()
		{
			return mText;
		}
	}
}
