/*
 * Drives the quick-search text box. Typing restarts mSearchTimer, whose tick stops it and calls
 * StartSearch. Return searches at once when the text or the search settings changed, and Escape or
 * Tab clears the text and cancels both find managers. While either manager is building a Yelp
 * query, mDisplayTimer refreshes the suggestion list on each tick; SearchCompleted stops it and
 * restores the cursor once neither is building one. DetachControl releases the box by unhooking
 * its handlers, stopping both timers and cancelling both searches.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using geo;
using Standard;
using map;
using App.Core;
using fnd;
using Cli;
using NativeInterop;
using AppLifeCycle;
using mpl;
using Infrastructure;
using Cli.Infrastructure;

namespace bc
{
    partial class QuickSearchController_t : Singleton_t<QuickSearchController_t>, FinderClientIntf_t, IDisposable
    {
        #region Data

        public event FindItemSelectedEventHandler FindItemSelected;

        Timer mSearchTimer;
        TextBox mTextBox;
        SuggestionList_t mSuggestionList;
        readonly FindManagerListenerHandle mFindManagerListener;
        /// <summary>
        /// mFindManager and mCityFindManager are cancelled and checked together everywhere in this
        /// class.
        /// </summary>
        readonly ManagerHandle mFindManager;
        readonly ManagerHandle mCityFindManager;
        List<ScoredResult_t> mNewResults;
        List<ScoredResult_t> mScoredResults;
        readonly PositionHandle mActiveSearchPosition;

        SearchRoute mRouteToSearchAlong;
        PositionHolder mSpecifiedSearchPosition;

        /// <summary>
        /// Compared with the box text on Return so that an identical search is not repeated.
        /// </summary>
        String mLastSearchStr;
        /// <summary>
        /// Set by the RouteToSearchAlong and ScoreType setters so that Return re-runs the search
        /// even when the text is unchanged.
        /// </summary>
        Boolean mSearchNeedsRefresh;

        List<ToolOverlayIntf_t> mMapViews;
        /// <summary>
        /// One marker overlay per map view, created on first use by UpdateMarkerPosition.
        /// </summary>
        readonly Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t> mMarkers;
        readonly MarkerStyle mMarkerImage;

        Boolean mShowMoreMenuItem;
        Boolean mZoomToFindResult;
        Boolean mSearchYelp;
        Boolean mShowBalloons;

        ScoreType_t mScoreType;
        #endregion

        /// <summary>
        /// Runs only while a Yelp query task is being built, refreshing the suggestion list on each
        /// tick.
        /// </summary>
        Timer mDisplayTimer;
        Boolean mNewSearch;

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes to it are seen by
        /// UpdateMarkerPosition.
        /// </summary>
        public void Initialize(List<ToolOverlayIntf_t> aMapViews)
        {
            mMapViews = aMapViews;
        }

        public unsafe void StopAllSearches()
        {
	        // Hide the list because we want the suggestion list to be responsive and 
	        // not spin when the user cancels a search
	        if(mSuggestionList != null) mSuggestionList.Hide();

	        if(mTextBox != null)
	        {
                mTextBox.Text = String.Empty;
		        if(mTextBox.Parent != null) mTextBox.Parent.Focus();
	        }

            // Stopped after the text is cleared, because clearing raises TextChanged and
            // HandleLocationTextBoxChanged would restart the timer.
            mSearchTimer.Stop();
	        Module1.CancelSearch(mFindManager.op_MemberSelection());
	        Module1.CancelSearch(mCityFindManager.op_MemberSelection());
        }

        public void CheckForCueTextAndStartSearch(string aCueText, TextBox aTextBox)
        {
            // Searches only for the attached box, only when it holds real input rather than the
            // cue text, and only when a suggestion list exists; ShowWithNoFocus stays set until
            // SearchCompleted clears it.
            if(aTextBox == mTextBox && aTextBox.Text != string.Empty && mSuggestionList != null && aTextBox.Text != aCueText)
            {
                mSuggestionList.ShowWithNoFocus = true;
                StartSearch();
            }
        }

        public unsafe void DetachControl(TextBox aTextBox)
        {
	        // Any box other than the attached one is ignored, and the text is left as it is.
	        if (mTextBox != null && aTextBox == mTextBox)
	        {
		        mTextBox.TextChanged -= HandleLocationTextBoxChanged;
                mTextBox.KeyUp -= HandleLocationTextBoxKeyUp;
		        mDisplayTimer.Stop();
                mSearchTimer.Stop();

                Module1.CancelSearch(mFindManager.op_MemberSelection());
                Module1.CancelSearch(mCityFindManager.op_MemberSelection());
		        mTextBox = null;
	        }
        }

        public Boolean ShowMoreMenuItem
        {
	        get {return mShowMoreMenuItem;}
        }

        public Boolean SuggestionListVisible
        {
	        get {return mSuggestionList != null && mSuggestionList.Visible;}
        }

        public Boolean SearchYelp
        {
	        get {return mSearchYelp;}
        }

	    public Boolean ZoomToFindResult
        {
		    get {return mZoomToFindResult;}
        }

	    public TextBox SearchTextBox
        {
		    get {return mTextBox;}
        }

        public SearchRoute RouteToSearchAlong 
        {
		    get 
            {
			    return mRouteToSearchAlong;
		    }
		    set 
            {
			    mRouteToSearchAlong = value;
			    // Changing the route or the score type only flags a refresh, so Return will search
			    // again without changed text.
			    mSearchNeedsRefresh = true;
		    }
        }

        public ScoreType_t ScoreType
        {
		    get 
            {
			    return mScoreType;
		    }
		    set 
            {
			    mScoreType = value;
			    mSearchNeedsRefresh = true;
		    }
        }

        #region FinderClientIntf_t

        /// <summary>
        /// Finder callbacks that this controller ignores.
        /// </summary>
        public virtual unsafe void AreaFound(fnd.AreaResult_t* aArea)
        {
        }

        public virtual unsafe void TrailFound(App.Core.NativeTrailResult* aTrailResult)
        {
        }

        public virtual unsafe void GpiFileDataFound(App.Core.NativeGpiFileData* aGpiFileData)
        {
        }

        public virtual unsafe void NewSearchRadius(geo.Semidiff_t* aRadius)
        {
        }

        public virtual unsafe void NewCenterOfSearch(Standard.NativeCenter* aCenterOfSearch)
        {
        }

        public virtual void SearchStarted()
        {
            // Wait cursor for the whole application until SearchCompleted restores it.
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
        }

        public virtual unsafe void SearchCompleted()
        {
            // While either manager is still building a Yelp query the search is not finished for
            // the user, so the wait cursor and the display timer stay on.
            if (!Module1.IsCreatingYelpQueryTask(mFindManager.op_MemberSelection()) &&
                !Module1.IsCreatingYelpQueryTask(mCityFindManager.op_MemberSelection()))
            {
                Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;

                if (mSuggestionList != null)
                {
                    mSuggestionList.ShowWithNoFocus = false;
                }
                // Stopping the display timer also refreshes the list one last time if it was
                // running.
                StopDisplayTimer();
            }
        }

        public virtual void POISearchComplete()
        {
        }

        public virtual void AddressSearchComplete()
        {
        }

        public virtual void NamedTrailsSearchComplete()
        {
        }

        public virtual void UserDataSearchComplete()
        {
        }

        public virtual void GpiFileDataSearchComplete()
        {
        }

        public virtual unsafe void YelpSearchComplete()
        {
        }

        #endregion

        public unsafe void UpdateMarkerPosition(geo.Position_t* aPosition)
        {
	        foreach (var view in mMapViews)
	        {
                if (!mMarkers.ContainsKey(view))
                {
                    // CenterAlign pin over the item, but shift up a bit.
                    Size pinOffset = new Size(0, -13);
                    WorldOverlayIntf_t pin = view.CreateWorldOverlay(aPosition, MarkerStyle.op_PointerDereference(mMarkerImage), pinOffset);
                    mMarkers[view] = pin;
                }
                else
                {
                    // An existing marker is moved rather than recreated, keeping one overlay per
                    // view.
                    mMarkers[view].Position(aPosition);
                }
	        }
        }

        protected virtual void Dispose(bool aDispose)
        {
            if (aDispose)
            {
                // Nested finally blocks make each later handle dispose even if an earlier Dispose
                // throws; the listener is released last, after both find managers.
                try
                {
                    mMarkerImage.Dispose();
                }
                finally
                {
                    try
                    {
                        mActiveSearchPosition.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            mCityFindManager.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mFindManager.Dispose();
                            }
                            finally
                            {
                                mFindManagerListener.Dispose();
                            }
                        }
                    }
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region SearchTimer

        /// <summary>
        /// Comparison for sorting: nulls sort first and two nulls are equal. Otherwise the result
        /// is -1 when IsLowerScore(find0, find1) holds, 1 when IsLowerScore(find1, find0) does,
        /// and 0 for equal scores.
        /// </summary>
        unsafe int SortScoredResults(ScoredResult_t obj0, ScoredResult_t obj1)
        {
            // -1 doubles as the null-first result and the lower-score result.
            int result = -1;
            if (obj0 == null)
            {
                if (obj1 != null)
                {
                    return result;
                }
                else
                {
                    return 0;
                }
            }

            if (obj1 == null)
            {
                return 1;
            }
            else
            {
                fnd.ScoredResult_t* find0 = obj0.GetFindResult();
                fnd.ScoredResult_t* find1 = obj1.GetFindResult();
                if (!Module1.IsLowerScore(find0, find1))
                {
                    result = Module1.IsLowerScore(find1, find0) ? 1 : 0;
                }

                return result;
            }
        }

        unsafe void StartDisplayTimer()
        {
	        // If either type of finder is creating a query, then start the timer that will eventually kick off the search.
	        if(Module1.IsCreatingYelpQueryTask(mFindManager.op_MemberSelection()) || 
		        Module1.IsCreatingYelpQueryTask(mCityFindManager.op_MemberSelection()))
	        {
		        // Started only when a Yelp query is being built and the timer is idle.
		        if(!mDisplayTimer.Enabled)
		        {
			        mDisplayTimer.Start();
		        }
	        }
        }

        void StopDisplayTimer()
        {
	        // Refreshes only when the timer was actually running, so repeated calls do nothing.
	        if(mDisplayTimer.Enabled)
	        {
		        mDisplayTimer.Stop();

		        // Display what we have so far
		        if (mSuggestionList != null)
		        {
			        RefreshSuggestionList();
		        }
	        }
        }

        #endregion

        #region SuggestionList

        void AddSuggestionList (Form aOwner)
        {
	        mSuggestionList = new SuggestionList_t (aOwner, 8);

	        // Every handler attached here is detached in RemoveSuggestionList.
	        mSuggestionList.SelectedItemClicked += HandleSearchSelectedItemClicked;
	        mSuggestionList.SelectedIndexChanged += HandleSearchSelectedIndexChanged;
	        mSuggestionList.Hidden += HandleSuggestionListHidden;
        }

        void RemoveSuggestionList ()
        {
	        SuggestionList_t suggestionList = mSuggestionList;
	        if (suggestionList != null)
	        {
		        // The field is cleared before Hide, so if Hide raises Hidden, StopAllSearches
		        // finds no list and does not hide it again.
		        SuggestionList_t detachedList = suggestionList;
		        mSuggestionList = null;

		        detachedList.Hide ();
		        detachedList.SelectedItemClicked -= HandleSearchSelectedItemClicked;
		        detachedList.SelectedIndexChanged -= HandleSearchSelectedIndexChanged;
		        detachedList.Hidden  -= HandleSuggestionListHidden;
	        }
        }

        #endregion

        #region Event Handlers

        void HandleLocationTextBoxChanged(Object aSender, EventArgs aArgs)
        {
            if (mSuggestionList != null)
            {
                mSuggestionList.ClearSelected();
            }

	        // Stop any current search 
	        mSearchTimer.Stop();
	        // Restarting after the Stop resets the delay, so typing three characters quickly
	        // yields one search, one interval after the last character.
	        mSearchTimer.Start();
        }

	    void HandleSearchTimerTick(Object aSender, System.EventArgs aArgs)
        {
	        // Stopped first so that the tick fires only once per pause in typing.
	        mSearchTimer.Stop();
	        StartSearch();
        }

        unsafe void HandleLocationTextBoxKeyUp(Object aSender, KeyEventArgs aArgs)
        {
	        if (mTextBox != null)
	        {
		        if (aArgs.KeyCode == Keys.Return)
		        {
			        aArgs.Handled = true;
			        // Re-runs the search only when the text differs from mLastSearchStr or a
			        // setting change flagged a refresh.
			        if (!mLastSearchStr.Equals(mTextBox.Text) || mSearchNeedsRefresh)
			        {
				        // Stop any current search
                        mSearchTimer.Stop();
				        StartSearch();
			        }
		        }
		        else if (aArgs.KeyCode == Keys.Escape || aArgs.KeyCode == Keys.Tab)
		        {
			        aArgs.Handled = true;
			        // Clearing the text restarts mSearchTimer through TextChanged, so it is
			        // stopped right after.
			        mTextBox.Text = String.Empty;
			        mSearchTimer.Stop();
			        Module1.CancelSearch(mFindManager.op_MemberSelection());
			        Module1.CancelSearch(mCityFindManager.op_MemberSelection());
		        }
	        }
        }

        void HandleDisplayTimerTick(Object aSender, EventArgs aArgs)
        {
	        if (mSuggestionList != null)
	        {
		        RefreshSuggestionList();
	        }
        }

        /// <summary>
        /// Hiding the list by any means ends all searches and clears the box.
        /// </summary>
        void HandleSuggestionListHidden(Object sender, EventArgs e)
        {
            StopAllSearches();
        }

        #endregion

        /// <summary>
        /// Handlers receive the controller and the chosen result.
        /// </summary>
        public delegate void FindItemSelectedEventHandler(QuickSearchController_t aSender, ScoredResult_t aResult);

        /// <summary>
        /// Stored through ScoreType, whose setter flags a search refresh.
        /// </summary>
        public enum ScoreType_t
        {
            eDefault = 0,
            eTripPlanner = 1,
            eDestination = 2,
        }
    }
}
