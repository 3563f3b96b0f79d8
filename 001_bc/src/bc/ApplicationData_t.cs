using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The trip planner's reference data: fills the suggestion lists of its airport and airline text
	/// boxes with the matches of the typed text.
	/// </summary>
	internal class ApplicationData_t
	{
		private static readonly ApplicationData_t mInstance = new ApplicationData_t();

		private ApplicationData_t()
		{
		}

		public static ApplicationData_t Instance
		{
			get { return mInstance; }
		}

		/// <summary> Adds the airports whose name, city or code matches aText to aList </summary>
		public void PerformAirportSearch(string aText, SuggestionList_t aList)
		{
			if (string.IsNullOrEmpty(aText))
				return;
			foreach (AirportInfo_t airport in Module1.FindAirports(aText))
				aList.Add(airport);
		}

		/// <summary> Adds the names of the airlines that match aText to aList </summary>
		public void PerformAirlineSearch(string aText, SuggestionList_t aList)
		{
			if (string.IsNullOrEmpty(aText))
				return;
			foreach (string airline in Module1.FindAirlines(aText))
				aList.Add(airline);
		}
	}
}
