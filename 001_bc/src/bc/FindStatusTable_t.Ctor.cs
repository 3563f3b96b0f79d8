namespace bc
{
	partial class FindStatusTable_t
	{
		/// <summary>
		/// The status and showing rows as designed. The stop, refresh and more-items boxes keep
		/// the images they are built with as their normal images; no highlight images are
		/// shipped, so a hover keeps the same image.
		/// </summary>
		public FindStatusTable_t()
		{
			InitializeComponent();
			mStopImage = mStopBox.Image;
			mRefreshImage = mRefreshBox.Image;
			mMoreItemsImage = mMoreItemsBox.Image;
			mStopHighlightImage = mStopImage;
			mRefreshHighlightImage = mRefreshImage;
			mMoreItemsHighlightImage = mMoreItemsImage;
		}
	}
}
