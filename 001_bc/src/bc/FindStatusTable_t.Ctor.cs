namespace bc
{
	partial class FindStatusTable_t
	{
		/// <summary>
		/// The status and showing rows as designed. The stop, refresh and more-items boxes keep
		/// the images they are built with as their normal images; no highlight images are
		/// shipped, so a hover shows the box empty until the mouse leaves.
		/// </summary>
		public FindStatusTable_t()
		{
			InitializeComponent();
			mStopImage = mStopBox.Image;
			mRefreshImage = mRefreshBox.Image;
			mMoreItemsImage = mMoreItemsBox.Image;
		}
	}
}
