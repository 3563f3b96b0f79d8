namespace bc
{
	/// <summary>
	/// An airport the trip planner's airport search offers (the departure or return airport of a trip
	/// that starts with a flight); shown in the suggestion list and label by its name and code.
	/// </summary>
	public class AirportInfo_t
	{
		private readonly string mCode;
		private readonly string mName;
		private readonly string mCity;

		public AirportInfo_t(string aCode, string aName, string aCity)
		{
			mCode = aCode;
			mName = aName;
			mCity = aCity;
		}

		public string Code
		{
			get { return mCode; }
		}

		public string Name
		{
			get { return mName; }
		}

		public string City
		{
			get { return mCity; }
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(mCity) ? string.Format("{0} ({1})", mName, mCode) : string.Format("{0}, {1} ({2})", mName, mCity, mCode);
		}
	}
}
