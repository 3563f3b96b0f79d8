/*
 * Event data for auto-complete: a search request carries the typed text and the item limit, and an
 * item request carries an index plus the match text that a handler fills in.
 */
using System.Windows.Forms;

namespace bc
{
	internal class AutoCompleteSearchRequestArgs_t
	{
		private string mInputText;

		private int mNumItems;

		public AutoCompleteSearchRequestArgs_t(string aInputText, int aNumItems)
		{
			mInputText = aInputText;
			mNumItems = aNumItems;
		}

		public string InputText
		{
			get { return mInputText; }
		}

		public int NumItems
		{
			get { return mNumItems; }
		}
	}//AutoCompleteSearchRequestArgs_t


	internal class AutoCompleteItemRequestArgs_t
	{
		private int mItemId;

		private string mMatchText;

		public AutoCompleteItemRequestArgs_t(int aItemId)
		{
			mItemId = aItemId;
			// Empty until a handler sets it, which the controller reads as the end of the matches.
			mMatchText = string.Empty;
		}

		public int ItemId
		{
			get { return mItemId; }
		}

		public string MatchText
		{
			get { return mMatchText; }
			set { mMatchText = value; }
		}
	}//AutoCompleteItemRequestArgs_t
}
