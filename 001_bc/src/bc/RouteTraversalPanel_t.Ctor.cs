namespace bc
{
	partial class RouteTraversalPanel_t
	{
		/// <summary>
		/// The route traversal panel's position track bar, cities, times and search-along option,
		/// as designed.
		/// </summary>
		public RouteTraversalPanel_t()
		{
			InitializeComponent();
		}
	}
}
