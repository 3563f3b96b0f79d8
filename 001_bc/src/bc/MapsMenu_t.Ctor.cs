namespace bc
{
	partial class MapsMenu_t
	{
		/// <summary>
		/// The maps menu lists the installed map products (the selected one checked) above its
		/// fixed items and follows the product selection and installation until Shutdown.
		/// </summary>
		public MapsMenu_t()
		{
			InitializeComponent();
			Module1.GetMapInterface().SelectedMapProductChanged += new System.EventHandler(HandleSelectedMapProductChanged);
			Module1.GetMapInterface().InstalledProductsChanged += new System.EventHandler(HandleInstalledProductsChanged);
			UpdateProductListing();
			HandleSelectedMapProductChanged(this, System.EventArgs.Empty);
		}
	}
}
