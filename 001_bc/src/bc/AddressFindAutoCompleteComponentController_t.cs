/*
 * Connects an autocomplete controller to an address component finder. A search request refills a
 * result list from the finder, and item requests read suggestion text from that list by index. A
 * picked index is passed to the finder as its selection. Initialize must attach a text box before
 * any suggestions can appear. Dispose also disposes the finder when it is disposable, so this
 * object takes ownership of the finder it is given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Suggestions for one address field: the field's text is searched by its component finder,
	/// and a suggestion picked from the list becomes the finder's selection.
	/// </summary>
	internal class AddressFindAutoCompleteComponentController_t : IDisposable
	{
		public AddressFindAutoCompleteComponentController_t(AddressFindComponentFinderIntf_t aFinder)
		{
			mFinder = aFinder;
			mResults = new List<string>();
			mAutoComplete = new AutoCompleteController_t();
			mAutoComplete.SearchRequest += new AutoCompleteSearchRequestHandler_t(HandleSearchRequest);
			mAutoComplete.ItemRequest += new AutoCompleteItemRequestHandler_t(HandleItemRequest);
			mAutoComplete.SelectedIndexChanged += new AutoCompleteSelectedIndexHandler_t(HandleSelectedIndexChanged);
		}

		public void Initialize(TextBox aTextBox)
		{
			mAutoComplete.Attach(aTextBox);
		}

		/// <summary>Forgets the last results and the finder's selection.</summary>
		public void Clear()
		{
			mResults.Clear();
			mFinder.ClearAddressComponentSelection();
		}

		public int MaxSuggestionCount
		{
			get { return mAutoComplete.SuggestionCount; }
			set { mAutoComplete.SuggestionCount = value; }
		}

		private void HandleSearchRequest(AutoCompleteSearchRequestArgs_t aArgs)
		{
			mResults.Clear();
			// Each new search drops the previous selection, so an index chosen from the old list
			// is not kept against the new results.
			mFinder.ClearAddressComponentSelection();
			// aArgs.NumItems caps how many results are requested from the finder.
			mFinder.GetAddressFinderResults(mResults, aArgs.NumItems, aArgs.InputText);
		}

		private void HandleItemRequest(AutoCompleteItemRequestArgs_t aArgs)
		{
			// Out-of-range ids leave MatchText untouched; for example, with 3 results, an ItemId
			// of 3 or -1 gets no text.
			if (aArgs.ItemId >= 0 && aArgs.ItemId < mResults.Count)
			{
				aArgs.MatchText = mResults[aArgs.ItemId];
			}
		}

		private void HandleSelectedIndexChanged(int aIndex)
		{
			// A negative index means nothing is selected; it is ignored, and the finder keeps
			// whatever selection it already had.
			if (aIndex >= 0)
			{
				mFinder.SetSelectedAddressComponentIndex((uint)aIndex);
			}
		}

		public void Dispose()
		{
			mAutoComplete.Dispose();
			IDisposable vFinder = mFinder as IDisposable;
			if (vFinder != null)
			{
				vFinder.Dispose();
			}
		}

		private readonly AddressFindComponentFinderIntf_t mFinder;
		private readonly List<string> mResults;
		private readonly AutoCompleteController_t mAutoComplete;
	}
}
