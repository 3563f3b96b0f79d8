namespace bc
{
	internal partial class HelpMenu_t
	{
		/// <summary>
		/// The help menu's items, as designed.
		/// </summary>
		public HelpMenu_t()
		{
			InitializeComponent();
		}
	}
}
