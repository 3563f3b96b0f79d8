namespace bc
{
	internal partial class FindTopResultsPanel_t
	{
		/// <summary>
		/// The top results panel's search type buttons, results list and context menu, as
		/// designed.
		/// </summary>
		public FindTopResultsPanel_t()
		{
			InitializeComponent();
		}
	}
}
