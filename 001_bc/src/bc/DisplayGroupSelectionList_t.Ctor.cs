namespace bc
{
	internal partial class DisplayGroupSelectionList_t
	{
		/// <summary>
		/// The group list starts with nothing ignored, showing its groups flat until told otherwise.
		/// </summary>
		public DisplayGroupSelectionList_t()
		{
			mIgnoreList = new System.Collections.Generic.List<DisplayGroup_t>();
			mShowFlatGroups = true;
			InitializeComponent();
		}
	}
}
