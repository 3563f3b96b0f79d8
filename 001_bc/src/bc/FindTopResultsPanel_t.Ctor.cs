using System.Collections.Generic;

namespace bc
{
	internal partial class FindTopResultsPanel_t
	{
		/// <summary>
		/// The top results panel's search type buttons, results list and context menu, as
		/// designed, and a section in the list for each search type (shown while the type is
		/// searched), whose More button asks for that type's detailed results; each search type
		/// button carries its type.
		/// </summary>
		public FindTopResultsPanel_t()
		{
			InitializeComponent();
			mPoiButton.Tag = SearchType_t.ePoint;
			mAddressButton.Tag = SearchType_t.eAddress;
			mUserDataButton.Tag = SearchType_t.eUserData;
			mNamedTrailsButton.Tag = SearchType_t.eNamedTrail;
			mYelpButton.Tag = SearchType_t.eYelp;
			mHeaders = new Dictionary<SearchType_t, FindResultHeader_t>();
			foreach (SearchType_t vSearchType in new SearchType_t[] { SearchType_t.ePoint, SearchType_t.eAddress, SearchType_t.eNamedTrail, SearchType_t.eUserData, SearchType_t.eYelp })
			{
				FindResultHeader_t vHeader = new FindResultHeader_t();
				vHeader.HeaderLabel.Text = Module1.GetSearchTypeName(vSearchType);
				vHeader.MoreButton.Tag = vSearchType;
				vHeader.MoreButton.Click += HandleMoreButtonClick;
				mHeaders[vSearchType] = vHeader;
				mResultsList.AddListItem(vHeader);
			}
		}
	}
}
