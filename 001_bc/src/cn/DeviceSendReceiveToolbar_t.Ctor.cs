namespace bc
{
	partial class DeviceSendReceiveToolbar_t
	{
		/// <summary>
		/// The send and receive buttons, as designed; Initialize joins the selection and trip
		/// view events.
		/// </summary>
		public DeviceSendReceiveToolbar_t()
		{
			InitializeComponent();
		}
	}
}
