namespace bc
{
  /// <summary>
  /// The itinerary's moves of its stops and days: a stop moved up or down in its day, and an empty
  /// day added to a hub (at its end, or before or after one of its days).
  /// </summary>
  unsafe partial class TripPlannerManager_t
  {
    /// <summary>
    /// The stop at aRouteViaIndex of the day goes to aToIndex, as a drop within the day moves it;
    /// the day shows its stops again with the stop picked.
    /// </summary>
    public void MoveStop(int aDayListId, int aRouteViaIndex, int aToIndex)
    {
      Module1.MoveWaypointInItinerary(aDayListId, aRouteViaIndex, aToIndex, *(Database.Database_t**)((byte*)Module1.GetCurrentUser() + 76));
      TripPlannerDayController_t lDay = GetTripPlannerDayController(&aDayListId);
      if (lDay != null)
      {
        lDay.Refresh();
        lDay.SelectItineraryIndex(aToIndex);
      }
    }

    protected override void HandleMoveWaypointUp(int* aTripDayListId, int anItineraryIndex, int aRouteViaIndex)
    {
      MoveStop(*aTripDayListId, aRouteViaIndex, anItineraryIndex - 1);
    }

    protected override void HandleMoveWaypointDown(int* aTripDayListId, int anItineraryIndex, int aRouteViaIndex)
    {
      MoveStop(*aTripDayListId, aRouteViaIndex, anItineraryIndex + 1);
    }

    /// <summary>
    /// The hub's Add Day adds a day after its last.
    /// </summary>
    protected override void HandleAddDayToHub(int* aHubFolderId)
    {
      AddDay(*aHubFolderId, int.MaxValue);
    }

    protected override void HandleAddDayBefore(int* aTripDayListId)
    {
      AddDayBeside(*aTripDayListId, 0);
    }

    protected override void HandleAddDayAfter(int* aTripDayListId)
    {
      AddDayBeside(*aTripDayListId, 1);
    }

    private void AddDayBeside(int aDayListId, int aAfter)
    {
      ListTag_t lDay = Module1.GetDatabase().List(aDayListId);
      ListFolderTag_t lHub = lDay != null ? lDay.Parent as ListFolderTag_t : null;
      if (lHub != null)
      {
        AddDay(lHub.ListFolderId, lHub.Children.FindAll(aGroup => aGroup is ListTag_t).IndexOf(lDay) + aAfter);
      }
    }

    /// <summary>
    /// The hub gets an empty day at aIndex among its days (the trip's days named on again), and
    /// the itinerary shows it picked, with the focus, as a click picks it.
    /// </summary>
    private void AddDay(int aHubFolderId, int aIndex)
    {
      int lDayListId = Module1.InsertTripDay(aHubFolderId, aIndex);
      mItineraryController.Refresh();
      TripPlannerDayController_t lDay = GetTripPlannerDayController(&lDayListId);
      if (lDay != null)
      {
        lDay.PickAsClicked();
      }
    }
  }
}
