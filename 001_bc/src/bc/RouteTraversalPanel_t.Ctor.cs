namespace bc
{
	partial class RouteTraversalPanel_t
	{
		/// <summary>
		/// The route traversal panel's position track bar, cities, times and search-along option,
		/// as designed. Its table's six rows (their styles stand in the resources' layout settings,
		/// which Mono cannot read) are sized by their contents.
		/// </summary>
		public RouteTraversalPanel_t()
		{
			InitializeComponent();
			while (mMainTableLayoutPanel.RowStyles.Count < 6)
			{
				mMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			}
		}
	}
}
