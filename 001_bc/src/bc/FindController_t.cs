using System;

namespace bc
{
	/// <summary>
	/// The program's one find controller: the menus, the map's "find near" and the find panels ask
	/// it to search (a filter's detailed search, the top results of the typed text, or the search
	/// that last ran again), it keeps which view the find pane shows and the result picked in it
	/// (the markers and outlines follow SelectedResultChanged), and it answers which map item types
	/// the current map product lets the panels search. The searching itself is the find engine's.
	/// </summary>
	internal class FindController_t
	{
		private static FindController_t mInstance;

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

		public FindViewType_t FindViewType
		{
			get { return mFindViewType; }
			set { mFindViewType = value; }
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
			set { mSearchText = (value ?? string.Empty).Trim(); }
		}

		/// <summary>
		/// A detailed search with aFilter; the pane shows its results.
		/// </summary>
		public void Find(FindFilter_t aFilter)
		{
			mFilter = aFilter;
			SelectedResult = null;
			mFindViewType = FindViewType_t.eDetailed;
			Module1.StartFind(aFilter, mSearchText);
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
			mFindViewType = FindViewType_t.eTop;
			Module1.StartTopResultsFind(mSearchText);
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
		/// Stops the search, lets go of the picked result and closes the pane.
		/// </summary>
		public void CloseFind()
		{
			Module1.CancelFind();
			SelectedResult = null;
			mFindViewType = FindViewType_t.eUninitialized;
		}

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
