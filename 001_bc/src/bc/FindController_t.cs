using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The program's one find controller: the menus, the map's "find near" and the find panels ask
	/// it to search (a filter's detailed search, the top results of the typed text, or the search
	/// that last ran again), it keeps which view the find pane shows and the result picked in it
	/// (the markers and outlines follow SelectedResultChanged), and it answers which map item types
	/// the current map product lets the panels search. The searching itself is the find engine's,
	/// which reports to the controller as its finder client; the controller drives the find view
	/// (the main window's find box and pane) and follows what is asked there.
	/// </summary>
	internal class FindController_t : FinderClientIntf_t
	{
		private const int cNumberOfTopResults = 5;
		private const int cNumberOfDetailedResults = 50;
		private static FindController_t mInstance;

		private FindView_t mView;
		private AddressFindFilterController_t mAddressFilterController;
		private readonly Dictionary<SearchType_t, FindResults_t> mResults = new Dictionary<SearchType_t, FindResults_t>();
		private readonly List<SearchType_t> mTopSearchTypes = new List<SearchType_t> { SearchType_t.ePoint, SearchType_t.eAddress, SearchType_t.eNamedTrail, SearchType_t.eUserData, SearchType_t.eYelp };

		private FindFilter_t mFilter;
		private string mSearchText;
		private FindViewType_t mFindViewType;
		private FindResult_t mSelectedResult;
		private bool mMarkersVisible;

		public event EventHandler SelectedResultChanged;

		/// <summary>
		/// Raised when the map product changes, and with it the item types a search can find.
		/// </summary>
		public event EventHandler SupportedTypesChanged;

		public static FindController_t Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new FindController_t();
				}
				return mInstance;
			}
		}

		private FindController_t()
		{
			mSearchText = string.Empty;
			mFindViewType = FindViewType_t.eUninitialized;
			mMarkersVisible = true;
			Module1.GetSystemFacade().SelectedMapProductChanged += HandleSelectedMapProductChanged;
		}

		/// <summary>
		/// The find view the controller drives (null: none, as when the main window is gone): the
		/// search text, searches asked for, the picked result and the pane's closing come from it.
		/// </summary>
		public unsafe void Initialize(FindView_t aView)
		{
			mView = aView;
			if (aView == null)
			{
				return;
			}
			mAddressFilterController = new AddressFindFilterController_t();
			mAddressFilterController.Initialize(aView.AddressFindFilterControl);
			aView.SetSearchTypesTop(mTopSearchTypes);
			aView.SearchTypeToggled += HandleSearchTypeToggled;
			aView.SearchTextChanged += (aSender, aArgs) => SearchText = aArgs.SearchText;
			aView.TopResultsRequested += (aSender, aArgs) => FindTopResults();
			aView.DetailedFilterChanged += (aSender, aArgs) => mFilter = aArgs.Filter;
			aView.DetailedSearchRequested += (aSender, aArgs) => Find(mFilter);
			aView.MoreResultsRequested += (aSender, aArgs) => Find(new FindFilter_t(aArgs.SearchType));
			aView.OptionsRequested += (aSender, aArgs) => FindViewType = FindViewType_t.eOptions;
			aView.BackRequested += (aSender, aArgs) => FindViewType = mFilter != null ? FindViewType_t.eDetailed : FindViewType_t.eTop;
			aView.RefreshSearch += (aSender, aArgs) => RefreshSearch();
			aView.StopSearch += (aSender, aArgs) => Module1.CancelFind();
			aView.CloseRequested += (aSender, aArgs) => CloseFind();
			aView.SelectedResultChanged += HandleViewSelectedResultChanged;
			aView.MoreInfo += (aSender, aResult) => aResult.DisplayProperties();
			aView.ShowOnMap += (aSender, aArgs) => ShowSelectedResultOnMap();
			aView.HardSelect += HandleHardSelect;
			aView.CreateWaypoints += HandleCreateWaypoints;
			aView.StartTripFromHere += (aSender, aArgs) => { if (Module1.OkayToOpenTripPlanner()) Module1.GetTripPlannerManager().StartTripFromHere(SelectedResultWaypoint()); };
			aView.StartTripToHere += (aSender, aArgs) => { if (Module1.OkayToOpenTripPlanner()) Module1.GetTripPlannerManager().StartTripToHere(SelectedResultWaypoint()); };
			aView.PrintSelected += (aSender, aArgs) => { if (mSelectedResult is UserResult_t) Module1.GetUserDataEditor().PrintSelection(); };
			aView.CreateRouteFromResult += (aSender, aArgs) => { if (mSelectedResult is UserResult_t) Module1.GetUserDataEditor().CreateRouteFromWaypoints(Module1.GetSelection().Wpts()); };
		}

		/// <summary>
		/// The position the engine gives for the picked result (none picked: false).
		/// </summary>
		private unsafe bool SelectedResultPosition(geo.Position_t* aPosition)
		{
			if (mSelectedResult == null || !mSelectedResult.IsValid())
			{
				return false;
			}
			Module1.GetResultPosition(mSelectedResult.NativeResult, aPosition);
			return true;
		}

		/// <summary>
		/// Show On Map centres the map on the picked result, as Locate Coordinates does.
		/// </summary>
		private unsafe void ShowSelectedResultOnMap()
		{
			long vPosition;
			if (SelectedResultPosition((geo.Position_t*)&vPosition))
			{
				Module1.PanToPosition(new PositionTag_t((geo.Position_t*)&vPosition));
			}
		}

		/// <summary>
		/// A double-click on a result shows it on the map and opens its properties: a found user
		/// data item's (picked, so selected) as the data list opens them.
		/// </summary>
		private void HandleHardSelect(object aSender, EventArgs aArgs)
		{
			ShowSelectedResultOnMap();
			if (mSelectedResult is UserResult_t)
			{
				Module1.GetUserDataEditor().ShowProperties();
			}
			else if (mSelectedResult != null && mSelectedResult.HasProperties)
			{
				mSelectedResult.DisplayProperties();
			}
		}

		/// <summary>
		/// Create Waypoint makes a waypoint at the picked result, as Locate Coordinates does.
		/// </summary>
		private unsafe void HandleCreateWaypoints(object aSender, EventArgs aArgs)
		{
			long vPosition;
			if (SelectedResultPosition((geo.Position_t*)&vPosition))
			{
				Module1.CreateWaypointAtPosition((geo.Position_t*)&vPosition);
			}
		}

		/// <summary>
		/// The waypoint a trip starts or ends at: a found waypoint itself, else the one at the
		/// result's position, as the map's menu takes it.
		/// </summary>
		private unsafe Database.WaypointId_t* SelectedResultWaypoint()
		{
			UserResult_t vUserResult = mSelectedResult as UserResult_t;
			if (vUserResult != null && vUserResult.Key.Type == UserDataKey_t.Type_t.eWaypoint)
			{
				return Module1.FindWaypointId(vUserResult.ResultDatabase, vUserResult.Key.Name);
			}
			long vPosition;
			return SelectedResultPosition((geo.Position_t*)&vPosition) ? Module1.WaypointAtPosition((geo.Position_t*)&vPosition, null) : null;
		}

		/// <summary>
		/// The pane shows the view's panel: the detailed results, the top results, the search
		/// options (set from the last search, with Back while a search's results are open) or
		/// nothing.
		/// </summary>
		public FindViewType_t FindViewType
		{
			get { return mFindViewType; }
			set
			{
				FindViewType_t vPrevious = mFindViewType;
				mFindViewType = value;
				if (mView == null)
				{
					return;
				}
				switch (value)
				{
					case FindViewType_t.eDetailed:
						mView.DisplayDetailedPanel();
						break;
					case FindViewType_t.eTop:
						mView.DisplayTopPanel();
						break;
					case FindViewType_t.eOptions:
						if (mFilter != null)
						{
							mView.UpdateOptionsDetailed();
						}
						else
						{
							mView.UpdateOptionsTop();
						}
						mView.OptionsBackButtonVisible(vPrevious == FindViewType_t.eDetailed || vPrevious == FindViewType_t.eTop);
						mView.DisplayOptionsPanel();
						break;
					default:
						mView.CloseFind();
						break;
				}
			}
		}

		/// <summary>
		/// The result picked in the find pane, or null; setting another raises SelectedResultChanged.
		/// </summary>
		public FindResult_t SelectedResult
		{
			get { return mSelectedResult; }
			set
			{
				if (value != mSelectedResult)
				{
					mSelectedResult = value;
					EventHandler handler = SelectedResultChanged;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// The text the top results are searched for (the find box's text).
		/// </summary>
		public string SearchText
		{
			get { return mSearchText; }
			set
			{
				mSearchText = (value ?? string.Empty).Trim();
				if (mView != null)
				{
					mView.UpdateSearchText(mSearchText);
				}
			}
		}

		/// <summary>
		/// A detailed search with aFilter; the pane shows its results.
		/// </summary>
		public void Find(FindFilter_t aFilter)
		{
			mFilter = aFilter;
			SelectedResult = null;
			if (mView != null)
			{
				mView.TopResultsButtonVisible(mFindViewType == FindViewType_t.eTop);
			}
			FindViewType = FindViewType_t.eDetailed;
			// Set once the panel shows (and its handlers are attached), so that it is not told back.
			if (mView != null)
			{
				mView.SetSearchFilterDetailed(aFilter);
			}
			StartSearch(aFilter);
		}

		/// <summary>
		/// A detailed search with aFilter around aPosition instead of the map's centre.
		/// </summary>
		public unsafe void FindNear(FindFilter_t aFilter, geo.Position_t* aPosition)
		{
			Module1.SetFindCenter(aPosition);
			Find(aFilter);
		}

		/// <summary>
		/// The best results of each search type for the typed text.
		/// </summary>
		public void FindTopResults()
		{
			mFilter = null;
			SelectedResult = null;
			FindViewType = FindViewType_t.eTop;
			StartSearch(null);
		}

		/// <summary>
		/// The last search stops and its results go; the engine searches for aFilter (null: the
		/// top results of every search type) and reports back to this controller.
		/// </summary>
		private void StartSearch(FindFilter_t aFilter)
		{
			Module1.CancelFind();
			foreach (FindResults_t vResults in mResults.Values)
			{
				vResults.Dispose();
			}
			mResults.Clear();
			if (mView != null)
			{
				mView.ClearTopResults();
				mView.ClearDetailedResults();
			}
			Module1.StartFind(this, aFilter, mSearchText);
		}

		/// <summary>
		/// Runs the search that last ran again (the top results when no filter's search did).
		/// </summary>
		public void RefreshSearch()
		{
			if (mFilter != null)
			{
				Find(mFilter);
			}
			else
			{
				FindTopResults();
			}
		}

		/// <summary>
		/// Stops the search, lets go of the picked result and closes the pane; the next search
		/// from the find box is a top results search again.
		/// </summary>
		public void CloseFind()
		{
			Module1.CancelFind();
			mFilter = null;
			SelectedResult = null;
			FindViewType = FindViewType_t.eUninitialized;
		}

		/// <summary>
		/// A search type's button in the top results shows or hides that type's section.
		/// </summary>
		private void HandleSearchTypeToggled(object aSender, SearchTypeEventArgs_t aArgs)
		{
			if (!mTopSearchTypes.Remove(aArgs.SearchType))
			{
				mTopSearchTypes.Add(aArgs.SearchType);
			}
			mView.SetSearchTypesTop(mTopSearchTypes);
		}

		/// <summary>
		/// The result picked in the pane becomes the picked result; a user data item is selected
		/// in the library as well.
		/// </summary>
		private void HandleViewSelectedResultChanged(object aSender, SelectedResultChangedEventArgs_t aArgs)
		{
			SelectedResult = aArgs.Result;
			UserResult_t vUserResult = aArgs.Result as UserResult_t;
			if (vUserResult != null)
			{
				Module1.GetSelection().Set(vUserResult.Key);
			}
		}

		/// <summary>
		/// A result the engine found joins its search type's results and, within the number the
		/// panel shows, the pane's list.
		/// </summary>
		private void AddResult(SearchType_t aSearchType, FindResult_t aResult)
		{
			FindResults_t vResults;
			if (!mResults.TryGetValue(aSearchType, out vResults))
			{
				vResults = new FindResults_t(aSearchType);
				mResults[aSearchType] = vResults;
			}
			int vIndex = vResults.Append(aResult);
			if (mView == null)
			{
				return;
			}
			if (mFindViewType == FindViewType_t.eTop && vIndex < cNumberOfTopResults)
			{
				mView.AddResultToTopPanel(vResults, vIndex, cNumberOfTopResults);
			}
			else if (mFindViewType == FindViewType_t.eDetailed && vIndex < cNumberOfDetailedResults)
			{
				mView.AddResultToDetailedPanel(vResults, vIndex, cNumberOfDetailedResults);
			}
		}

		/// <summary>
		/// A search type that found nothing says so in its part of the pane.
		/// </summary>
		private void SearchTypeCompleted(SearchType_t aSearchType)
		{
			if (mView == null || mResults.ContainsKey(aSearchType))
			{
				return;
			}
			if (mFindViewType == FindViewType_t.eTop)
			{
				mView.ShowNoResultsFoundTop(aSearchType, Module1.GetFindHelpMessage(aSearchType));
			}
			else if (mFindViewType == FindViewType_t.eDetailed && mFilter != null && mFilter.SearchType == aSearchType)
			{
				mView.ShowNoResultsFoundDetailed(Module1.GetFindHelpMessage(aSearchType));
			}
		}

		#region FinderClientIntf_t

		public unsafe void POIFound(Native.PointResult_t* aPOI) { AddResult(SearchType_t.ePoint, new MapResult_t((fnd.ResultIntf_t*)aPOI, ResultType_t.ePoint)); }
		public unsafe void AreaFound(Native.AreaResult_t* aArea) { AddResult(SearchType_t.ePoint, new MapResult_t((fnd.ResultIntf_t*)aArea, ResultType_t.eArea)); }
		public unsafe void YelpResultFound(Native.YelpResult_t* aYelpResult) { AddResult(SearchType_t.eYelp, new YelpResult_t(aYelpResult)); }
		public unsafe void AddressFound(Native.StreetResult_t* aAddress) { AddResult(SearchType_t.eAddress, new MapResult_t((fnd.ResultIntf_t*)aAddress, ResultType_t.eAddress)); }
		public unsafe void TrailFound(App.Core.NativeTrailResult* aTrailResult) { AddResult(SearchType_t.eNamedTrail, new TrailResult_t((fnd.ResultIntf_t*)aTrailResult)); }
		public unsafe void GpiFileDataFound(App.Core.NativeGpiFileData* aGpiFileDataResult) { AddResult(SearchType_t.ePoint, new GpiFileDataResult_t((fnd.ResultIntf_t*)aGpiFileDataResult, ResultType_t.eGpiWpt, null)); }

		/// <summary>
		/// A user data item found: its database and key come with it, to select it by.
		/// </summary>
		public unsafe void UserDataFound(Native.UserDataResult_t* aUserDataResult)
		{
			AddResult(SearchType_t.eUserData, new UserResult_t((fnd.ResultIntf_t*)aUserDataResult, Module1.GetUserDataResultDatabase(aUserDataResult), Module1.GetUserDataResultKey(aUserDataResult)));
		}

		/// <summary>
		/// The pane shows the results around the centre the engine searches; it marks no centre.
		/// </summary>
		public unsafe void NewCenterOfSearch(Standard.NativeCenter* aCenterOfSearch)
		{
		}

		public void SearchStarted()
		{
			if (mView == null)
			{
				return;
			}
			if (mFindViewType == FindViewType_t.eTop)
			{
				mView.SearchStartedTop();
			}
			else
			{
				mView.SearchStartedDetailed();
			}
		}

		public void SearchCompleted()
		{
			if (mView == null)
			{
				return;
			}
			if (mFindViewType == FindViewType_t.eTop)
			{
				mView.SearchCompletedTop();
			}
			else
			{
				mView.SearchCompletedDetailed();
			}
		}

		public void POISearchComplete() { SearchTypeCompleted(SearchType_t.ePoint); }
		public void AddressSearchComplete() { SearchTypeCompleted(SearchType_t.eAddress); }
		public void NamedTrailsSearchComplete() { SearchTypeCompleted(SearchType_t.eNamedTrail); }
		public void UserDataSearchComplete() { SearchTypeCompleted(SearchType_t.eUserData); }
		public void YelpSearchComplete() { SearchTypeCompleted(SearchType_t.eYelp); }

		#endregion

		public unsafe bool TypeIsSupported(mpl.Items_t aItem)
		{
			return Module1.IsFindItemTypeSupported(Module1.GetSystemFacade().MasterProductSelection(), aItem);
		}

		/// <summary>
		/// The result markers go off the maps (adventure mode shows its own) and come back.
		/// </summary>
		public void HideAllMarkers()
		{
			mMarkersVisible = false;
			Module1.ShowFindResultMarkers(false);
		}

		public void ShowAllMarkers()
		{
			mMarkersVisible = true;
			Module1.ShowFindResultMarkers(true);
		}

		/// <summary>
		/// The picked result's outline is drawn again (the trip planner changed what the maps show).
		/// </summary>
		public void RefreshBalloons()
		{
			if (mMarkersVisible && mSelectedResult != null)
			{
				EventHandler handler = SelectedResultChanged;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}

		private void HandleSelectedMapProductChanged(object aSender, EventArgs aArgs)
		{
			EventHandler handler = SupportedTypesChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
