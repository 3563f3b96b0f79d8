namespace bc
{
	internal partial class FolderDataListHeaderBar_t
	{
		/// <summary>
		/// The header bar over the data list: its label, statistics and menu, as designed.
		/// </summary>
		public FolderDataListHeaderBar_t()
		{
			InitializeComponent();
		}
	}
}
