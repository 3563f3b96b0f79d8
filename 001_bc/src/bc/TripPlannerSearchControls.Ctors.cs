namespace bc
{
	partial class TripPlannerFlightSearchControl_t
	{
		/// <summary>
		/// The control as designed: one departure and one return flight to start with.
		/// </summary>
		public TripPlannerFlightSearchControl_t()
		{
			InitializeComponent();
		}
	}

	partial class TripPlannerFlightSelectionControl_t
	{
		/// <summary>
		/// The control as designed, its airline suggestions listed over the main window.
		/// </summary>
		public TripPlannerFlightSelectionControl_t()
		{
			InitializeComponent();
			mSuggestionList = new SuggestionList_t(Module1.GetApplication().MainWindowHandle, 8);
			mSuggestionList.SelectedItemClicked += HandleSearchSelectedItemClicked;
		}
	}

	partial class TripPlannerAirportSearchControl_t
	{
		/// <summary>
		/// The control as designed, its airport suggestions listed over the main window.
		/// </summary>
		public TripPlannerAirportSearchControl_t()
		{
			InitializeComponent();
			mSuggestionList = new SuggestionList_t(Module1.GetApplication().MainWindowHandle, 8);
			mSuggestionList.SelectedItemClicked += HandleSearchSelectedItemClicked;
		}
	}
}
