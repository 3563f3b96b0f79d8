namespace bc
{
	internal partial class MapContextMenu_t
	{
		/// <summary>
		/// The map's context menu items, as designed.
		/// </summary>
		public MapContextMenu_t()
		{
			InitializeComponent();
		}
	}
}
