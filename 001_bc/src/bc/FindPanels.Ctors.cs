namespace bc
{
	internal partial class FindResultsPanel_t
	{
		/// <summary>
		/// The results panel shows the address filter control the find view shares with the
		/// advanced panel. A new POI category searches again at once; the address filter reports
		/// its changes and starts a search on Enter.
		/// </summary>
		public FindResultsPanel_t(AddressFindFilterControl_t aAddressFilterPanel)
		{
			mAddressFilterPanel = aAddressFilterPanel;
			mSuspendCount = 0;
			mSearchType = SearchType_t.eUnknown;
			InitializeComponent();
			// The back button's image comes from the designer resources; no separate highlight
			// image is known, so it stays the same under the mouse.
			mBackImage = mBackPictureBox.Image;
			mBackHighlightImage = mBackImage;
			mPoiFilterPanel.FilterChanged += HandleFilterChangedAndStartSearch;
			mPoiFilterPanel.StartSearch += HandleStartSearch;
			mAddressFilterPanel.FilterChanged += HandleFilterChanged;
			mAddressFilterPanel.StartSearch += HandleStartSearch;
		}
	}

	internal partial class FindAdvancedPanel_t
	{
		/// <summary>
		/// Each search kind's radio button carries its AdvancedSearchType_t, which the search
		/// button takes over when it is checked; the panel opens on top results.
		/// </summary>
		public FindAdvancedPanel_t(AddressFindFilterControl_t aAddressFindFilter)
		{
			mAddressFindFilter = aAddressFindFilter;
			InitializeComponent();
			mBackImage = mBackPictureBox.Image;
			mBackHighlightImage = mBackImage;
			mTopResultsRadioButton.Tag = AdvancedSearchType_t.eTop;
			mPoisRadioButton.Tag = AdvancedSearchType_t.ePoint;
			mAddressesRadioButton.Tag = AdvancedSearchType_t.eAddress;
			mTrailsRadioButton.Tag = AdvancedSearchType_t.eNamedTrail;
			mUserDataRadioButton.Tag = AdvancedSearchType_t.eUserData;
			mYelpRadioButton.Tag = AdvancedSearchType_t.Yelp;
			mSearchButton.Tag = AdvancedSearchType_t.eTop;
			SelectTopResults();
		}
	}
}
