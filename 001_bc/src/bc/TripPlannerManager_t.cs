using NativeGlobals = Module1;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cli.Infrastructure;
using NativeInterop;
using measurement;

namespace bc
{
  unsafe partial class TripPlannerManager_t : TripPlannerItineraryItemControllerBase_t
  {
    private static TripPlannerManager_t mInstance;
    private TripPlannerAssistantPanel_t mTripPlannerAssistantPanel;
    private MainForm_t mMainForm;
    private readonly NativeIntPointer mCurrentTripFolderId;
    private List<ToolOverlayIntf_t> mMapViews;
    private readonly Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t> mMarkers;
    private readonly MarkerStyle mMarkerImage;
    private WebBrowser mPrintTripWebBrowswer;
    private string mPrintingTempPath;
    private bool mWaitForTransactionComplete;
    private TripPlannerItineraryController_t mItineraryController;
    private object mTheBrowserHeader;
    private object mTheBrowserFooter;
    private static readonly object mSyncLock = new object();

    /// <summary>
    /// Singleton accessor
    /// </summary>
    public static TripPlannerManager_t Instance
    {
      get
      {
        // The lock ensures concurrent first calls create only one instance.
        lock (mSyncLock)
        {
          if (mInstance == null)
          {
            mInstance = new TripPlannerManager_t();
          }
          return mInstance;
        }
      }
    }

    /// <summary>
    /// Get the folder id that this object is controlling.
    /// </summary>
    public int CurrentTripFolderId
    {
      // Meaningful only while a trip folder is held. Callers test mCurrentTripFolderId before
      // reading it, and CloseTripPlanner and DeleteTrip reset it.
      get { return *NativeIntPointer.op_PointerDereference(mCurrentTripFolderId); }
    }

    /// <summary>
    /// Gets the name of the Trip
    /// </summary>
    public string TripName
    {
      // Throws NullReferenceException until Initialize has created the itinerary controller.
      get { return mItineraryController.View.TripName; }
    }

    //Public interface

    /// <summary>
    /// Initialize the plan trip tools
    /// </summary>
    public void Initialize(MainForm_t aMainForm, List<ToolOverlayIntf_t> aMapViews)
    {
      // Must run before the other public members, because the controller and map views are set
      // only here. Calling it again would subscribe the map product handler twice and create a
      // second controller.
      mMainForm = aMainForm;
      mMapViews = aMapViews;

      //add our user interface
      mMainForm.AddContentForDataPanel(mTripPlannerAssistantPanel);

      // get any notifications if the user wants to choose/rechoose maps to use
      NativeGlobals.GetMapDisplayCollection().BeforeSelectedMapProductChanged += this.HandleBeforeSelectedMapProductChanged;

      //Create the controller for the Itinerary view
      mItineraryController = new TripPlannerItineraryController_t();
      // The link goes both ways: the controller knows this manager as its parent, and this manager
      // lists it as a child.
      mItineraryController.RegisterParent(this);
      RegisterChild(mItineraryController);
      mItineraryController.ExitTripPlanner += HandleTripPlannerExitClicked;
      mItineraryController.AddDestination += HandleAddDestination;

      //Trip planner recieves events from DataPanel so we setup the view manually.
      mItineraryController.View.Visible = false;
      // Added hidden. The itinerary is shown later by ShowTripPlannerItineraryPanel or OpenTrip.
      mMainForm.AddContentForDataPanel(mItineraryController.View);
    }

    /// <summary>
    /// Shows recent trips if there are recent trips to show.  If there are no recent trips
    /// then this will show the start of trip planner.
    /// </summary>
    public void ShowRecentTrips()
    {
      // Balanced with ResumeDrawing at the end, so the list population and panel swap repaint
      // once.
      mTripPlannerAssistantPanel.SuspendDrawing();

      Boolean lRecentTripCount = NativeGlobals.HasRecentTrips();
      if (lRecentTripCount)
      {
        this.PopulateTripList();
        mTripPlannerAssistantPanel.ShowRecentTripPanel();
      }
      else
      {
        mTripPlannerAssistantPanel.ShowStartTripPanel();
      }
      // Set on both branches, so the flag always matches what HasRecentTrips returned on this
      // call.
      mTripPlannerAssistantPanel.ShowRecentTrips = lRecentTripCount;

      mTripPlannerAssistantPanel.ResumeDrawing();
    }

    /// <summary>
    /// Shows option for starting a new trip
    /// </summary>
    public void ShowNewTrip()
    {
      mTripPlannerAssistantPanel.SuspendDrawing();

      Boolean lRecentTripCount = NativeGlobals.HasRecentTrips();
      if (lRecentTripCount)
      {
        this.PopulateTripList();
      }
      mTripPlannerAssistantPanel.ShowRecentTrips = lRecentTripCount;

      // Unlike ShowRecentTrips, this shows the start panel even when recent trips exist. The list
      // is still filled so the recent trip option has content.
      mTripPlannerAssistantPanel.ShowStartTripPanel();

      mTripPlannerAssistantPanel.ResumeDrawing();
    }

    /// <summary>
    /// Display the existing trip
    /// </summary>
    public void ShowExistingTrip(ListFolderTag_t aFolder)
    {
      ReloadTripUi(aFolder);
    }

    /// <summary>
    /// Show the recent trips widget.
    /// </summary>
    public void OpenRecentTrips()
    {
      // When the native side refuses, nothing changes and no event is raised.
      if (NativeGlobals.OkayToOpenTripPlanner())
      {
        //Notify listeners that trip planner is opening
        EventHandler handler = this.OpeningTripPlanner;
        handler?.Invoke(this, System.EventArgs.Empty);

        // Hidden and reset before repopulating, so nothing from a previous trip carries over.
        // ShowTripPlannerCreationPanel shows it again.
        mTripPlannerAssistantPanel.Visible = false;
        mTripPlannerAssistantPanel.Reset();
        ShowRecentTrips();
        ShowTripPlannerCreationPanel();
      }
    }

    /// <summary>
    /// Show the new trip widget.
    /// </summary>
    public void CreateNewTrip()
    {
      if (NativeGlobals.OkayToOpenTripPlanner())
      {
        // Notify listeners that trip planner is opening.
        EventHandler lHandler = this.OpeningTripPlanner;
        lHandler?.Invoke(this, System.EventArgs.Empty);

        mTripPlannerAssistantPanel.Visible = false;
        mTripPlannerAssistantPanel.Reset();

        ShowNewTrip();
        ShowTripPlannerCreationPanel();
      }
    }

    /// <summary>
    /// Show the new trip widget with the supplied waypoint as the start of the trip.
    /// Use this scenario to plan a trip from an existing waypoint.
    /// </summary>
    public void StartTripFromHere(Database.WaypointId_t* aWaypoint)
    {
      if (NativeGlobals.OkayToOpenTripPlanner())
      {
        // Notify listeners that trip planner is opening.
        EventHandler lHandler = this.OpeningTripPlanner;
        // OpeningTripPlanner is raised here and again inside CreateNewTrip, so listeners receive
        // it twice on this path.
        lHandler?.Invoke(this, System.EventArgs.Empty);

        CreateNewTrip();
        // Assigned after CreateNewTrip, so the panel's Reset inside it runs first.
        mTripPlannerAssistantPanel.StartingLocation = aWaypoint;
      }
    }

    /// <summary>
    /// Show the new trip widget with the supplied waypoint as the end of the trip.
    /// Use this scenario to plan a trip to an existing waypoint.
    /// </summary>
    public void StartTripToHere(Database.WaypointId_t* aWaypoint)
    {
      if (NativeGlobals.OkayToOpenTripPlanner())
      {
        // Notify listeners that trip planner is opening.
        EventHandler lHandler = this.OpeningTripPlanner;
        // As in StartTripFromHere, listeners receive OpeningTripPlanner twice on this path.
        lHandler?.Invoke(this, System.EventArgs.Empty);

        CreateNewTrip();
        // Assigned after CreateNewTrip, so the panel's Reset inside it runs first.
        mTripPlannerAssistantPanel.Destination = aWaypoint;
      }
    }
    
    /// <summary>
    /// Closes the trip planner widgets and returns to whatever view / window was the current behind the trip planner.
    /// </summary>
    public void CloseTripPlanner()
    {
      //Deselect any selected item from cut or copy
      TripPlannerItineraryItemControllerBase_t lSelectedItem = GetSelectedItem();
      if (lSelectedItem != null)
      {
        lSelectedItem.IsSelected = false;
      }

      // Must run before mCurrentTripFolderId.Reset below, because it needs the folder id to find
      // the folder whose events it unhooks.
      RemoveDatabaseEvents();

      NativeGlobals.GetSearchManager().StopAllSearches();
      //remove ourselves from the DataPanel
      mMainForm.HideContentInDataPanel(mTripPlannerAssistantPanel);
      mMainForm.HideContentInDataPanel(mItineraryController.View);

      //Refresh images on map to erase any selected items.
      NativeGlobals.GetFindController().RefreshBalloons();

      //Dont keep the adding flag hanging around!
      mTripPlannerAssistantPanel.AddToExistingTrip = false;

      //clear away the map view markers since we finished with the trip plan
      Collections.Erase(mMarkers);
      // After this, the folder id tests false. Cancel then closes instead of reloading, and
      // DeleteTrip does nothing.
      mCurrentTripFolderId.Reset();
    }

    /// <summary>
    /// Indicates whether the either widget is currently open.  There are two widgets.  The first is the assitant, which is used to plan a new
    /// trip or open an existing trip.  The second is the itinerary view, which shows the current state of the open trip.  If either widget is
    /// open then this will return true.  If neither widget is open then this returns false.
    /// </summary>
    public Boolean IsOpen() => ((mItineraryController != null && mItineraryController.View != null && mItineraryController.View.Visible) || (mTripPlannerAssistantPanel != null && mTripPlannerAssistantPanel.Visible));

    /// <summary>
    /// Indicates whether the itenary view widget is showing.
    /// </summary>
    public Boolean IsShowingItinerary() => (mItineraryController != null && mItineraryController.View != null && mItineraryController.View.Visible);

    /// <summary>
    /// Indicates whether a waypoint is the selected item.
    /// </summary>
    public Boolean IsWaypointSelected() => (GetSelectedItem() as TripPlannerWaypointItemController_t != null);

    /// <summary>
    /// Indicates whether a day is the selected item.
    /// </summary>
    public Boolean IsDaySelected() => (GetSelectedItem() as TripPlannerDayController_t != null);

    /// <summary>
    /// Indicates whether a Hub is the selected item.
    /// </summary>
    public Boolean IsHubSelected() => (GetSelectedItem() as TripPlannerHubController_t != null);

    /// <summary>
    /// Indicates whether an item is selected in the trip plan
    /// </summary>
    public Boolean HasSelection() => IsHubSelected() || IsDaySelected() || IsWaypointSelected();

    /// <summary>
    /// Indicates whether the selected day already has a valid route
    /// </summary>
    public Boolean IsDaySelectedWithValidRoute()
    {
      TripPlannerDayController_t lDayController = GetSelectedItem() as TripPlannerDayController_t;
      // False when nothing is selected or the selection is not a day.
      return (lDayController != null && lDayController.HasValidRoute);
    }

    /// <summary>
    /// Copy waypoint to clipboard.
    /// </summary>
    public void Copy()
    {
      TripPlannerItineraryItemControllerBase_t lItemController = GetSelectedItem();
      if (lItemController != null)
      {
        // Only waypoint items are copied; any other selection is ignored.
        TripPlannerWaypointItemController_t lWaypointController = lItemController as TripPlannerWaypointItemController_t;
        if (lWaypointController != null)
        {
          lWaypointController.Copy();
        }
      }
    }

    /// <summary>
    /// Cut waypoint and move it to clipboard.
    /// </summary>
    public void Cut()
    {
      TripPlannerItineraryItemControllerBase_t lItemController = GetSelectedItem();
      if (lItemController != null)
      {
        // Only waypoint items are cut; any other selection is ignored.
        TripPlannerWaypointItemController_t lWaypointController = lItemController as TripPlannerWaypointItemController_t;
        if (lWaypointController != null)
        {
          lWaypointController.Cut();
        }
      }
    }

    /// <summary>
    /// Remove waypoint from trip.
    /// </summary>
    public void Delete()
    {
      TripPlannerItineraryItemControllerBase_t lItemController = GetSelectedItem();
      if (lItemController != null)
      {
        // Unlike Copy and Cut, this deletes whatever kind of item is selected, including days and
        // hubs.
        lItemController.Delete();
      }
    }

    /// <summary>
    /// The menu's Delete Hub: deletes the hub that is selected or holds the selected day or stop.
    /// </summary>
    public void DeleteSelectedHub()
    {
      TripPlannerItineraryItemControllerBase_t lItem = GetSelectedItem();
      while (lItem != null && !(lItem is TripPlannerHubController_t))
      {
        lItem = lItem.Parent;
      }
      if (lItem != null)
      {
        lItem.Delete();
      }
    }

    /// <summary>
    /// Recent trips are the signed-in user's; the sign-in stand-in signs no one in.
    /// </summary>
    public Boolean GetIsLoggedIn()
    {
      return LoginGuiController_t.Instance.SignedIn;
    }

    /// <summary>
    /// Rename the selected hub.
    /// </summary>
    public void Rename()
    {
      mItineraryController.Rename();
    }

    /// <summary>
    /// Cancel waypoint cut. Deselect the waypoint.
    /// </summary>
    public void CancelCut()
    {
      TripPlannerItineraryItemControllerBase_t lItemController = GetCutItem();
      if (lItemController != null)
      {
        lItemController.IsCut = false;
      }
    }

    /// <summary>
    /// Suspend the redrawing of the panel. Must be balanced with ResumeDrawing().
    /// </summary>
    public void SuspendDrawing()
    {
      mTripPlannerAssistantPanel.SuspendDrawing();
    }

    /// <summary>
    /// Resume redrawing of the panel.
    /// </summary>
    public void ResumeDrawing()
    {
      mTripPlannerAssistantPanel.ResumeDrawing();
    }

    /// <summary>
    /// Remove selection database events.
    /// </summary>
    public void RemoveSelectionDatabaseEvents()
    {
      // Pair with AttachSelectionDatabaseEvents. Attaching twice without removing would deliver
      // each selection change twice.
      NativeGlobals.GetSelection().Events().DisplayGroupSelectionChanged -= HandleSelectedDisplayGroupChanged;
      NativeGlobals.GetSelection().Events().SelectionChanged -= HandleSelectionChanged;
    }

    /// <summary>
    /// Attach selection database events.
    /// </summary>
    public void AttachSelectionDatabaseEvents()
    {
      NativeGlobals.GetSelection().Events().DisplayGroupSelectionChanged += HandleSelectedDisplayGroupChanged;
      NativeGlobals.GetSelection().Events().SelectionChanged += HandleSelectionChanged;
    }
    
    /// <summary>
    /// Raised when the itenary assitant showing route details is shown.
    /// </summary>
    public event EventHandler IteniraryShown;

    /// <summary>
    /// Open assistant to display adding another destination to the trip.
    /// </summary>
    public void AddDestination() 
    {
        // Showing the assistant hides the itinerary view, and only then is it switched into
        // add-destination mode.
        ShowTripPlannerCreationPanel();
        mTripPlannerAssistantPanel.AddDestination();
    }

    /// <summary> 
    /// Deconstructor
    /// </summary> 
    override
    protected void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        // Nested try/finally blocks ensure both native wrappers are disposed even if base.Dispose
        // or the first wrapper throws.
        try
        {
          base.Dispose(true);
        }
        finally
        {
          try
          {
            IDisposable dispObj = mMarkerImage;
            if (dispObj != null) dispObj.Dispose();
          }
          finally
          {
            IDisposable dispObj = mCurrentTripFolderId;
            if (dispObj != null) dispObj.Dispose();
          }
        }
      }
    else
      base.Dispose(false);
    }

    //Events

    /// <summary>
    /// Raised when the trip planner is first brought up.
    /// </summary>
    public event EventHandler OpeningTripPlanner;

    //Blocks

    /// <summary>
    /// Accessor to the assistant panel for trip creation and open existing.
    /// </summary>
    private TripPlannerAssistantPanel_t TripPlannerAssistantPanel
    {
      get { return mTripPlannerAssistantPanel; }
    }

    /// <summary>
    /// Select the first day in the tree.  Checks to see if a selection already exists and exits if so.
    /// This will look at the entire tree so some optimization may be neccessary when 
    /// there is a bounty of trips to choose from.
    /// </summary>
    private void SelectFirstDayIfNoSelection()
    {
      if (GetSelectedItem() == null)
      {
        // Walks every controller in the tree, so the cost grows with trip size. Only the first day
        // in tree order is selected.
        List<TripPlannerItineraryItemControllerBase_t> lAllControllers = new List<TripPlannerItineraryItemControllerBase_t>();
        mItineraryController.GetAllControllers(lAllControllers);
        foreach (TripPlannerItineraryItemControllerBase_t lController in lAllControllers)
        {
          TripPlannerDayController_t lDayController = lController as TripPlannerDayController_t;
          if (lDayController != null)
          {
            lDayController.IsSelected = true;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Show trip planner assistant ui for creating a new trip and opening an existing one.
    /// </summary>
    private void ShowTripPlannerCreationPanel()
    {
      // The two panels are mutually exclusive: each Show method hides the other before showing its
      // own.
      mItineraryController.View.Visible = false;
      mMainForm.ShowContentInDataPanel(mTripPlannerAssistantPanel);
      // Balloons are refreshed because the map shows the selected trip items and the visible panel
      // has changed.
      NativeGlobals.GetFindController().RefreshBalloons();
    }

    /// <summary>
    /// Show trip planner itinerary ui for viewing an opened trip.
    /// </summary> 
    private void ShowTripPlannerItineraryPanel()
    {
      mTripPlannerAssistantPanel.Visible = false;
      mMainForm.ShowContentInDataPanel(mItineraryController.View);
      NativeGlobals.GetFindController().RefreshBalloons();
      
      //Notify that we are showing the itinenary.
      EventHandler handler = this.IteniraryShown;
      EventArgs args = new EventArgs();
      handler?.Invoke(this, args);
    }

    /// <summary>
    /// Open the trip corresponding to the supplied folder (the folder list opens trips with it).
    /// </summary>
    public void OpenTrip(ListFolderTag_t aFolder)
    {
      if (NativeGlobals.OkayToOpenTripPlanner())
      {
        //Notify listeners that trip planner is opening
        EventHandler lHandler = this.OpeningTripPlanner;
        lHandler?.Invoke(this, System.EventArgs.Empty);

        // The trip opened is the current trip, as ShowExistingTrip opens it.
        ReloadTripUi(aFolder);
      }
    }

    /// <summary>
    /// Search the item tree for the item controller corresponding to the supplied waypoint.
    /// </summary>
    private TripPlannerItineraryItemControllerBase_t SelectUserListWaypointItem(Database.WaypointId_t* aWaypointId, TripPlannerItineraryItemControllerBase_t aItem)
    {
      // Depth-first: each child is checked before its own descendants, and the first match wins.
      foreach(TripPlannerItineraryItemControllerBase_t lChild in aItem.mChildren)
      {
        TripPlannerWaypointItemController_t lWaypointController = lChild as TripPlannerWaypointItemController_t;
        // Matches by comparing mGaiaId strings, not waypoint pointers.
        if (lWaypointController != null && NativeGlobals.AreStringsEqual(&lWaypointController.WaypointId->mGaiaId, &aWaypointId->mGaiaId))
        {
          return lChild;
        }
        TripPlannerItineraryItemControllerBase_t lCurrent = SelectUserListWaypointItem(aWaypointId, lChild);
        if (lCurrent != null)
        {
          return lCurrent;
        }
      }
      // No item in this subtree matches.
      return null;
    }

    /// <summary>
    /// Show the specified object gp.
    /// </summary>
    /// <param name="aDisplayGroup">Object gp.</param>
    private Boolean ShowDisplayGroupForTripPlanner(DisplayGroup_t aDisplayGroup)
    {
      //Don't do anything here since the Trip Planner widget is shown on top of the dataPanel.
      return false;
    }

    /// <summary>
    /// Search the item tree for the day controller corresponding to the supplied list id.
    /// </summary>
    private TripPlannerDayController_t GetTripPlannerDayController(int* aListId)
    {
      // Returns the first day whose ListId equals *aListId, or null if none does. aListId is
      // dereferenced, so it must not be null.
      List<TripPlannerItineraryItemControllerBase_t> lAllControllers = new List<TripPlannerItineraryItemControllerBase_t>();
      mItineraryController.GetAllControllers(lAllControllers);
      TripPlannerDayController_t lDayController = null;
      foreach (TripPlannerItineraryItemControllerBase_t lController in lAllControllers)
      {
        TripPlannerDayController_t lCandidate = lController as TripPlannerDayController_t;
        if (lCandidate != null && lCandidate.ListId == *aListId)
        {
          lDayController = lCandidate;
          break;
        }
      }
      return lDayController;
    }

    /// <summary>
    /// Search the item tree for the hub controller corresponding to the supplied folder id.
    /// </summary>
    private TripPlannerHubController_t GetTripPlannerHubController(int* aFolderId)
    {
      // Returns the first hub whose FolderId equals *aFolderId, or null if none does. aFolderId is
      // dereferenced, so it must not be null.
      List<TripPlannerItineraryItemControllerBase_t> lAllControllers = new List<TripPlannerItineraryItemControllerBase_t>();
      mItineraryController.GetAllControllers(lAllControllers);
      TripPlannerHubController_t lHubController = null;
      foreach (TripPlannerItineraryItemControllerBase_t lController in lAllControllers)
      {
        TripPlannerHubController_t lCandidate = lController as TripPlannerHubController_t;
        if (lCandidate != null && lCandidate.FolderId == *aFolderId)
        {
          lHubController = lCandidate;
          break;
        }
      }
      return lHubController;
    }

    /// <summary>
    /// Remove the database events we need to track to keep the trip planner up to date.
    /// </summary>
    private void RemoveDatabaseEvents()
    {
      // Folder and selection events are unhooked only when a trip folder is held. Display group
      // and units handlers are removed in every case.
      if (mCurrentTripFolderId)
      {
        // Looks the folder up again by id, and the handlers are removed from that folder's event
        // source.
        ListFolderTag_t lListFolderTag = NativeGlobals.GetDatabase().ListFolder(*NativeIntPointer.op_PointerDereference(mCurrentTripFolderId));
        lListFolderTag.DatabaseEvents.WaypointChangeKey -= HandleWaypointChangeKey;
        lListFolderTag.DatabaseEvents.WaypointUpdate -= HandleWaypointUpdate;
        lListFolderTag.DatabaseEvents.RouteChangeKey -= HandleRouteChangeKey;
        lListFolderTag.DatabaseEvents.RouteUpdate -= HandleRouteUpdate;
        lListFolderTag.DatabaseEvents.RouteInsert -= HandleRouteInsert;
        lListFolderTag.DatabaseEvents.RouteErase -= HandleRouteErase;
        lListFolderTag.DatabaseEvents.BulkErase -= HandleBulkErase;
        lListFolderTag.DatabaseEvents.TransactionComplete -= HandleTransactionComplete;

        //remove item selection events
        RemoveSelectionDatabaseEvents();
      }

      NativeGlobals.GetDisplayGroupManager().DisplayGroupAdded -= this.HandleDisplayGroupAdded;
      NativeGlobals.GetDisplayGroupManager().DisplayGroupRemoved -= this.HandleDisplayGroupRemoved;
      NativeGlobals.GetDisplayGroupManager().DisplayGroupMoved -= this.HandleDisplayGroupMoved;
      NativeGlobals.GetDisplayGroupManager().DisplayGroupRenamed -= this.HandleDisplayGroupRenamed;
      NativeGlobals.GetUnitsOptions().UnitsOptionsChanged -= this.HandleUnitsOptionsChanged;
    }

    void HandleAddToTrip(object aSender, TripPlannerAddToTripTag_t aArgs)
    {
      CreateTrip(aArgs);
    }

    void HandleTripPlannerCancelClicked(object sender, System.EventArgs e)
    {
      // With a trip open, Cancel reloads that trip's UI instead of closing the planner.
      if (mCurrentTripFolderId)
      {
        ReloadTripUi(NativeGlobals.GetDatabase().ListFolder(*NativeIntPointer.op_PointerDereference(mCurrentTripFolderId)));
      }
      else
      {
        CloseTripPlanner();
      }
    }

    void HandleTripPlannerExitClicked(object sender, System.EventArgs e)
    {
      CloseTripPlanner();
    }

    void HandleUnitsOptionsChanged(AreaUnits_t aAreaUnits, DepthUnits_t aDepthUnits, DistUnitsTypes_t aDistUnits, ElevationUnits_t aElevationUnits, LiquidVolumeUnits_t aVolumeUnits, TemperatureUnits_t aTempUnits, WeightUnitsTypes_t aWeightUnits, PressureUnits_t aPressureUnits)
    {
    }

    #region Native Trip Planner wrappers

    /// <summary>
    /// Delete selected trip.
    /// </summary>
    public void DeleteTrip()
    {
      // Does nothing when no trip folder is held.
      if (mCurrentTripFolderId)
      {
        //Stop listening to events when we delete this trip
        RemoveDatabaseEvents();

        // Must run before mCurrentTripFolderId.Reset below, which drops the id needed to look up
        // the folder.
        NativeGlobals.GetDisplayGroupManager().DeleteDisplayGroup(NativeGlobals.GetDatabase().ListFolder(*NativeIntPointer.op_PointerDereference(mCurrentTripFolderId)));
        mTripPlannerAssistantPanel.AddToExistingTrip = false;
        //clear away the map view markers since it is no longer needed
        Collections.Erase(mMarkers);
        mCurrentTripFolderId.Reset();
        //Create an empty trip to land on.
        CreateNewTrip();
      }
    }

    /// <summary>
    /// Update the marker position for the starting location.
    /// </summary>
    public void UpdateMarkerPosition(Geometry.Position_t* aPosition)
    {
      foreach(ToolOverlayIntf_t view in mMapViews)
      {
        // Each map view gets one marker, created on the first update and only moved afterwards. A
        // view with no marker yet gets one on the next call.
        if (!mMarkers.ContainsKey(view))
        {
          // Every view uses the same offset: x is unchanged, and y moves by -13, which is upward
          // in screen coordinates.
          Size lMarkerOffsetFromCenter = new Size(0, -13);
          mMarkers[view] = view.CreateWorldOverlay(aPosition, MarkerStyle.op_PointerDereference(mMarkerImage), lMarkerOffsetFromCenter);
        }
        else
        {
          mMarkers[view].Position(aPosition);
        }
      }
    }

    /// <summary>
    /// clear away the map view markers
    /// </summary>
    public void ClearMarkers()
    {
      // Once the dictionary is empty, the next UpdateMarkerPosition creates fresh markers for
      // every view.
      Collections.Erase(mMarkers);
    }

    /// <summary>
    /// Handle Display Group Removed if the list folder corresponding to the display group is the folder set to be cut.
    /// </summary>
    protected override void HandleDisplayGroupRemoved(DisplayGroup_t aDisplayGroup)
    {
      // Closes only when the removed group is the open trip's folder; any other removal goes to
      // the base handler. When no trip is held, the condition short-circuits before the folder
      // lookup.
      if (aDisplayGroup.HasFolderDatabase && mCurrentTripFolderId && NativeGlobals.GetDatabase().ListFolder(*NativeIntPointer.op_PointerDereference(mCurrentTripFolderId)).Id == aDisplayGroup.Id)
      {
        CloseTripPlanner();
      }
      else
      {
        base.HandleDisplayGroupRemoved(aDisplayGroup);
      }
    }

    /// <summary>
    /// Handle Delete Trip.
    /// </summary>
    protected override void HandleDeleteTrip(int* aTripFolderId)
    {
      // aTripFolderId is not used; the currently held trip is the one deleted.
      DeleteTrip();
    }

    /// <summary>
    /// Handle Paste Waypoint.
    /// </summary>
    protected override void HandlePasteWaypoint()
    {
      Paste();
    }

    /// <summary>
    /// Handle Copy Waypoint.
    /// </summary>
    protected override void HandleCopyWaypoint()
    {
      Copy();
    }

    /// <summary>
    /// Handle Cut Waypoint.
    /// </summary>
    protected override void HandleCutWaypoint()
    {
      Cut();
    }

    #endregion Native Trip Planner wrappers

    void HandleAddDestination(object sender, System.EventArgs e)
    {
        // Same steps as the public AddDestination, triggered by the itinerary controller's
        // AddDestination event.
        ShowTripPlannerCreationPanel();
        mTripPlannerAssistantPanel.AddDestination();
    }
  }
}
