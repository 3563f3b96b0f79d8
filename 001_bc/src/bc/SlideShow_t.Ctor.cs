namespace bc
{
	internal partial class SlideShow_t
	{
		/// <summary>
		/// Shows the logo image files the installed products name, one after another. From the
		/// About box (aAboutBox) a click ends the show early.
		/// </summary>
		public SlideShow_t(bool aAboutBox)
		{
			mAboutBox = aAboutBox;
			mCurrentBitmap = 0;
			InitializeComponent();
			mBitmaps = Module1.GetLogoImageFiles();
			mLogosExist = mBitmaps != null && mBitmaps.Count > 0;
		}
	}
}
