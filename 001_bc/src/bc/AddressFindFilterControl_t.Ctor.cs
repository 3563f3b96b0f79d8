namespace bc
{
	internal partial class AddressFindFilterControl_t
	{
		/// <summary>
		/// The address filter's fields and search type buttons, as designed.
		/// </summary>
		public AddressFindFilterControl_t()
		{
			InitializeComponent();
		}
	}
}
