using System;
using System.Collections.Generic;
using NativeInterop;

namespace bc
{
  /// <summary>
  /// The planner's own state (the assistant, the trip held, the map markers) and the trips it
  /// opens, creates and lists.
  /// </summary>
  unsafe partial class TripPlannerManager_t
  {
    private TripPlannerManager_t()
    {
      mCurrentTripFolderId = new NativeIntPointer();
      mMarkers = new Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>();
      mMarkerImage = new MarkerStyle(Module1.CreatePinMarker());
      mTripPlannerAssistantPanel = new TripPlannerAssistantPanel_t();
      mTripPlannerAssistantPanel.Visible = false;
      mTripPlannerAssistantPanel.AddToTrip += HandleAddToTrip;
      mTripPlannerAssistantPanel.CancelButtonClicked += HandleTripPlannerCancelClicked;
      mTripPlannerAssistantPanel.ExitButtonClicked += HandleTripPlannerExitClicked;
      mTripPlannerAssistantPanel.OpenRecentTrip += HandleOpenRecentTrip;
    }

    /// <summary>
    /// The recent trips list shows the trip folders the engine keeps as recent.
    /// </summary>
    private void PopulateTripList()
    {
      mTripPlannerAssistantPanel.ClearTripsFromRecentTripsList();
      List<ListFolderTag_t> lTrips = new List<ListFolderTag_t>();
      Module1.GetRecentTrips(lTrips);
      foreach (ListFolderTag_t lTrip in lTrips)
      {
        mTripPlannerAssistantPanel.AddTripToRecentTripsList(lTrip);
      }
    }

    /// <summary>
    /// Holds the trip folder, follows its data and shows its itinerary.
    /// </summary>
    private void ReloadTripUi(ListFolderTag_t aFolder)
    {
      RemoveDatabaseEvents();
      int* lFolderId = (int*)Module1.@new(4u);
      *lFolderId = aFolder.ListFolderId;
      mCurrentTripFolderId.Reset(lFolderId);
      AttachDatabaseEvents(aFolder);
      mTripPlannerAssistantPanel.AddToExistingTrip = false;
      mItineraryController.FolderId = aFolder.ListFolderId;
      mItineraryController.Refresh();
      SelectFirstDayIfNoSelection();
      ShowTripPlannerItineraryPanel();
    }

    /// <summary>
    /// The wizard's choice becomes a trip folder (or destinations of the trip held), which is
    /// then shown.
    /// </summary>
    private void CreateTrip(TripPlannerAddToTripTag_t aArgs)
    {
      int lFolderId;
      if (aArgs.AddToExistingTrip && mCurrentTripFolderId)
      {
        lFolderId = CurrentTripFolderId;
        Module1.AddDestinationToTrip(lFolderId, aArgs);
      }
      else
      {
        lFolderId = Module1.CreateTrip(aArgs);
      }
      aArgs.Dispose();
      if (lFolderId >= 0)
      {
        ReloadTripUi(Module1.GetDatabase().ListFolder(lFolderId));
      }
    }

    /// <summary>
    /// Opens the trip of the day whose route is given, with that day selected.
    /// </summary>
    public void OpenTripToDay(gdb.RouteId_t* aRouteId)
    {
      int lFolderId = Module1.GetTripFolderOfRoute(aRouteId);
      if (lFolderId < 0)
      {
        return;
      }
      OpenTrip(Module1.GetDatabase().ListFolder(lFolderId));
      List<TripPlannerItineraryItemControllerBase_t> lAllControllers = new List<TripPlannerItineraryItemControllerBase_t>();
      mItineraryController.GetAllControllers(lAllControllers);
      foreach (TripPlannerItineraryItemControllerBase_t lController in lAllControllers)
      {
        TripPlannerDayController_t lDay = lController as TripPlannerDayController_t;
        if (lDay != null && lDay.RouteId != null && Module1.AreStringsEqual((Standard.NativeString*)((byte*)lDay.RouteId + 28), (Standard.NativeString*)((byte*)aRouteId + 28)))
        {
          lDay.IsSelected = true;
          break;
        }
      }
    }

    private void AttachDatabaseEvents(ListFolderTag_t aFolder)
    {
      aFolder.DatabaseEvents.WaypointChangeKey += HandleWaypointChangeKey;
      aFolder.DatabaseEvents.WaypointUpdate += HandleWaypointUpdate;
      aFolder.DatabaseEvents.RouteChangeKey += HandleRouteChangeKey;
      aFolder.DatabaseEvents.RouteUpdate += HandleRouteUpdate;
      aFolder.DatabaseEvents.RouteInsert += HandleRouteInsert;
      aFolder.DatabaseEvents.RouteErase += HandleRouteErase;
      aFolder.DatabaseEvents.BulkErase += HandleBulkErase;
      aFolder.DatabaseEvents.TransactionComplete += HandleTransactionComplete;
      AttachSelectionDatabaseEvents();
      Module1.GetDisplayGroupManager().DisplayGroupAdded += this.HandleDisplayGroupAdded;
      Module1.GetDisplayGroupManager().DisplayGroupRemoved += this.HandleDisplayGroupRemoved;
      Module1.GetDisplayGroupManager().DisplayGroupMoved += this.HandleDisplayGroupMoved;
      Module1.GetDisplayGroupManager().DisplayGroupRenamed += this.HandleDisplayGroupRenamed;
      Module1.GetUnitsOptions().UnitsOptionsChanged += this.HandleUnitsOptionsChanged;
    }

    /// <summary>
    /// A waypoint selected elsewhere selects its stop in the itinerary.
    /// </summary>
    private void HandleSelectionChanged()
    {
      if (!IsShowingItinerary() || !Module1.GetActiveData().ActiveWaypointIsKnown())
      {
        return;
      }
      TripPlannerItineraryItemControllerBase_t lItem = SelectUserListWaypointItem(Module1.GetActiveData().ActiveWaypointId(), mItineraryController);
      if (lItem != null && !lItem.IsSelected)
      {
        lItem.IsSelected = true;
      }
    }

    /// <summary>
    /// Maps are about to change: the planner's searches stop and its markers go, since both
    /// were worked out on the old maps.
    /// </summary>
    private void HandleBeforeSelectedMapProductChanged(object aSender, BeforeSelectedMapProductChangedEventArgs_t aArgs)
    {
      if (IsOpen())
      {
        Module1.GetSearchManager().StopAllSearches();
        ClearMarkers();
      }
    }

    /// <summary>
    /// A hub deleted from the itinerary goes with its days, and the itinerary is shown again.
    /// </summary>
    protected override void HandleDeleteHub(int* aHubFolderId)
    {
      Module1.GetDisplayGroupManager().DeleteDisplayGroup(Module1.GetDatabase().ListFolder(*aHubFolderId));
      mItineraryController.Refresh();
      SelectFirstDayIfNoSelection();
    }

    /// <summary>
    /// A day deleted from the itinerary goes with its list, and the itinerary is shown again.
    /// </summary>
    protected override void HandleDeleteDay(int* aTripDayListId)
    {
      Module1.GetDisplayGroupManager().DeleteDisplayGroup(Module1.GetDatabase().List(*aTripDayListId));
      mItineraryController.Refresh();
      SelectFirstDayIfNoSelection();
    }

    private void HandleOpenRecentTrip(object aSender, EventArgs aArgs)
    {
      ListFolderTag_t lTrip = aSender as ListFolderTag_t;
      if (lTrip != null)
      {
        ReloadTripUi(lTrip);
      }
    }
  }
}
