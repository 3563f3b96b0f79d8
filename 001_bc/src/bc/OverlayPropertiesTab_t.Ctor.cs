namespace bc
{
	internal partial class OverlayPropertiesTab_t
	{
		/// <summary>
		/// The overlay tab's name, image list and download controls, as designed, with no images
		/// listed yet (mItemMaps maps each image's url to its row).
		/// </summary>
		public OverlayPropertiesTab_t()
		{
			mItemMaps = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.ListViewItem>();
			InitializeComponent();
		}
	}
}
