using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// The quick search: two finders (places and cities) search the text of the attached box
    /// around the map's centre (or along a route); their results are scored, sorted and shown in
    /// the suggestion list under the box, and the one picked is raised as FindItemSelected.
    /// </summary>
    partial class QuickSearchController_t
    {
        /// <summary>
        /// Made by Singleton_t only; a search starts half a second after the last key.
        /// </summary>
        protected unsafe QuickSearchController_t()
        {
            mSearchTimer = new Timer();
            mSearchTimer.Interval = 500;
            mSearchTimer.Tick += HandleSearchTimerTick;
            mDisplayTimer = new Timer();
            mDisplayTimer.Interval = 1000;
            mDisplayTimer.Tick += HandleDisplayTimerTick;

            mFindManagerListener = new FindManagerListenerHandle();
            mFindManager = new ManagerHandle();
            mFindManager.Reset(Module1.CreateQuickSearchManager(this));
            mCityFindManager = new ManagerHandle();
            mCityFindManager.Reset(Module1.CreateCitySearchManager(this));
            mActiveSearchPosition = new PositionHandle();
            mSpecifiedSearchPosition = new PositionHolder();

            mNewResults = new List<ScoredResult_t>();
            mScoredResults = new List<ScoredResult_t>();
            mMapViews = new List<ToolOverlayIntf_t>();
            mMarkers = new Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>();
            mMarkerImage = new MarkerStyle(Module1.CreatePinMarker());
            mLastSearchStr = String.Empty;
            mScoreType = ScoreType_t.eDefault;
        }

        #region FinderClientIntf_t results

        public virtual unsafe void POIFound(Native.PointResult_t* aPOI)
        {
            AddResult((fnd.ScoredResult_t*)aPOI);
        }

        public virtual unsafe void AddressFound(Native.StreetResult_t* aAddress)
        {
            AddResult((fnd.ScoredResult_t*)aAddress);
        }

        public virtual unsafe void UserDataFound(Native.UserDataResult_t* aUserDataResult)
        {
            AddResult((fnd.ScoredResult_t*)aUserDataResult);
        }

        public virtual unsafe void YelpResultFound(Native.YelpResult_t* aYelpResult)
        {
            if (mSearchYelp)
            {
                AddResult((fnd.ScoredResult_t*)aYelpResult);
            }
        }

        /// <summary>
        /// Results gather until the display timer shows them (or the search completes).
        /// </summary>
        unsafe void AddResult(fnd.ScoredResult_t* aResult)
        {
            if (aResult == null)
            {
                return;
            }
            mNewResults.Add(new ScoredResult_t(aResult));
            if (!mDisplayTimer.Enabled)
            {
                mDisplayTimer.Start();
            }
        }

        #endregion

        /// <summary>
        /// Searches the box's text afresh: the finders stop, the old results go, and both finders
        /// start around the map's centre. An empty text searches nothing and closes the list.
        /// </summary>
        unsafe void StartSearch()
        {
            if (mTextBox == null)
            {
                return;
            }
            mLastSearchStr = mTextBox.Text;
            mSearchNeedsRefresh = false;
            Module1.CancelSearch(mFindManager.op_MemberSelection());
            Module1.CancelSearch(mCityFindManager.op_MemberSelection());
            ClearResults();

            string text = mTextBox.Text.Trim();
            if (text.Length == 0)
            {
                mSuggestionList.Hide();
                return;
            }
            geo.Position_t* center = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
            Module1.GetMapCenter(center);
            mActiveSearchPosition.Reset(center);
            gdb.RouteId_t* route = (mRouteToSearchAlong != null) ? mRouteToSearchAlong.RouteId : null;
            Module1.StartQuickSearch(mFindManager.op_MemberSelection(), text, center, (int)mScoreType, mSearchYelp, route);
            Module1.StartQuickSearch(mCityFindManager.op_MemberSelection(), text, center, (int)mScoreType, false, route);
        }

        void ClearResults()
        {
            foreach (ScoredResult_t result in mNewResults)
            {
                result.Dispose();
            }
            mNewResults.Clear();
            if (mSuggestionList != null)
            {
                mSuggestionList.Clear();
            }
            foreach (ScoredResult_t result in mScoredResults)
            {
                result.Dispose();
            }
            mScoredResults.Clear();
        }

        /// <summary>
        /// The results so far, best first, under the box (with "more" last when the box offers
        /// it). The list shows once there is something in it.
        /// </summary>
        void RefreshSuggestionList()
        {
            if (mSuggestionList == null || mTextBox == null)
            {
                return;
            }
            mScoredResults.AddRange(mNewResults);
            mNewResults.Clear();
            mScoredResults.Sort(SortScoredResults);

            mSuggestionList.BeginUpdate();
            mSuggestionList.Clear();
            foreach (ScoredResult_t result in mScoredResults)
            {
                mSuggestionList.Add(result);
            }
            if (mShowMoreMenuItem && mScoredResults.Count > 0)
            {
                mSuggestionList.Add(new MoreListItem_t());
            }
            mSuggestionList.EndUpdate();
            if (mSuggestionList.Count() > 0)
            {
                mSuggestionList.Show(mTextBox);
            }
        }

        /// <summary>
        /// The result picked is raised (and zoomed to when the box asks for it); "more" opens the
        /// full find on the text.
        /// </summary>
        unsafe void HandleSearchSelectedItemClicked(Object aSender, EventArgs aArgs)
        {
            int index = mSuggestionList.SelectedIndex;
            if (index < 0 || index >= mSuggestionList.Count())
            {
                return;
            }
            object item = mSuggestionList.Get(index);
            if (item is MoreListItem_t)
            {
                Module1.OpenFindView(mLastSearchStr);
                return;
            }
            ScoredResult_t result = item as ScoredResult_t;
            if (result == null)
            {
                return;
            }
            if (mZoomToFindResult)
            {
                geo.Position_t position;
                Module1.GetResultPosition((fnd.ResultIntf_t*)result.GetFindResult(), &position);
                using (PositionTag_t tag = new PositionTag_t(&position))
                {
                    Module1.PanToPosition(tag);
                }
            }
            FindItemSelectedEventHandler handler = FindItemSelected;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        /// <summary>
        /// The pin on the map follows the result under the mouse.
        /// </summary>
        unsafe void HandleSearchSelectedIndexChanged(Object aSender, EventArgs aArgs)
        {
            int index = mSuggestionList.SelectedIndex;
            ScoredResult_t result = (index >= 0 && index < mSuggestionList.Count()) ? mSuggestionList.Get(index) as ScoredResult_t : null;
            if (result != null && mMapViews != null)
            {
                geo.Position_t position;
                Module1.GetResultPosition((fnd.ResultIntf_t*)result.GetFindResult(), &position);
                UpdateMarkerPosition(&position);
            }
        }
    }
}
