/*
 * Connects an autocomplete text box to a CityFinder_t. When the autocomplete controller asks for a
 * search, mCityList is refilled with matching city names. Later item requests are then answered by
 * index from that same list, so a search must come before its item requests. Initialize creates
 * the controller and wires its handlers. UpdateProduct switches product, clears the list and the
 * box, and re-enables the box only if the new product supports finding. Dispose unhooks the
 * handlers and disposes the finder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using geo;
using NativeInterop;
using System.Windows.Forms;
using Standard;
using gcs;

namespace bc
{
    internal partial class CityFindAutoCompleteController_t : IDisposable
    {
        private AutoCompleteTextBox_t mCityTextBox;
        
        private CityFinder_t mCityFinder;
        
        private AutoCompleteController_t mCityAutoComplete;
        
        private List<string> mCityList;
        
        public CityFindAutoCompleteController_t()
        {
            mCityTextBox = null;
            // Created right away, so ExactCityMatch works before Initialize. A finder with no
            // product returns uint.MaxValue.
            mCityFinder = new CityFinder_t();
            mCityAutoComplete = null;
            mCityList = new List<string>();
        }
        
        public void Initialize(uint aProductId, AutoCompleteTextBox_t aCityTextBox)
        {
            mCityAutoComplete = new AutoCompleteController_t();
            mCityAutoComplete.SearchRequest += this.HandleAutoCompleteCitySearchRequest;
            mCityAutoComplete.ItemRequest += this.HandleAutoCompleteCityItemRequest;
            this.mCityFinder.ChangeProduct(aProductId);
            this.mCityTextBox = aCityTextBox;
            // From here on the text box drives searches through mCityAutoComplete.
            aCityTextBox.CustomAutoComplete = this.mCityAutoComplete;
            // Products without a city finder leave the box disabled.
            this.mCityTextBox.Enabled = this.mCityFinder.SupportsFinding;
        }
        
        public void UpdateProduct(uint aProductId)
        {
            // Clears old matches so a stale index cannot return a city from the previous product.
            mCityList.Clear();
            this.mCityFinder.ChangeProduct(aProductId);
            ((TextBox)mCityTextBox).Text = String.Empty;
            mCityTextBox.Enabled = mCityFinder.SupportsFinding;
        }
        
        /// <summary>
        /// Uses an unchecked cast, so the no-match value uint.MaxValue comes back as -1.
        /// </summary>
        public int ExactCityMatch(string aLocationString)
            => (int)mCityFinder.ExactCityMatch(aLocationString);
        
        /// <summary>
        /// The result is written into the caller's aResult, which is also returned. A negative
        /// index such as -1 becomes uint.MaxValue after the cast. With no finder, aResult is left
        /// as it was.
        /// </summary>
        public unsafe Position_t* CityPosition(Position_t* aResult, int aCityIndex)
        {
            mCityFinder.CityPosition(aResult, (uint)aCityIndex);
            return aResult;
        }
        
        private void HandleAutoCompleteCitySearchRequest(AutoCompleteSearchRequestArgs_t aArgs)
        {
            // Cleared even for empty input, so an empty box yields no items.
            mCityList.Clear();
            if (!String.IsNullOrEmpty(aArgs.InputText))
            {
                // Asks for four more matches than the controller shows; for example, NumItems 10
                // requests 14.
                int theMaxMatches = aArgs.NumItems + 4;
                mCityFinder.CityMatchList(aArgs.InputText, theMaxMatches, mCityList);
            }
        }
        
        private void HandleAutoCompleteCityItemRequest(AutoCompleteItemRequestArgs_t aArgs)
        {
            List<string> theCityList;
            
            int theItemId = aArgs.ItemId;
            theCityList = mCityList;
            // An ItemId at or past the end of the list leaves MatchText unchanged.
            if (theCityList != null && theItemId < theCityList.Count)
            {
                aArgs.MatchText = mCityList[theItemId];
            }
        }
        
        private void Destroy()
        {
            // Null when Initialize was never called, so there are no handlers to remove.
            if (mCityAutoComplete != null)
            {
                mCityAutoComplete.SearchRequest -= this.HandleAutoCompleteCitySearchRequest;
                mCityAutoComplete.ItemRequest -= this.HandleAutoCompleteCityItemRequest;
            }
            // Releases the finder's native implementation through CityFinder_t.Destroy.
            mCityFinder.Dispose();
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
    }
    
}
