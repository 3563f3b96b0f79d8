namespace bc
{
	internal partial class PrintMapPrinter_t
	{
		/// <summary>The map pages of a print job; the printer owns its hold on the layout.</summary>
		public PrintMapPrinter_t(PrintController_t aController, PrintProperties_t aPrintProperties, MapLayoutProxy aMapLayout)
		{
			mController = aController;
			mPrintProperties = aPrintProperties;
			mMapLayout = aMapLayout;
			mCurrentPageNumber = 0;
		}

		private void ReleaseManagedResources()
		{
			mController = null;
			mPrintProperties = null;
		}
	}
}
