namespace bc
{
	internal partial class PrintDocument_t
	{
		/// <summary>A print job over the pages of aPagingManager, which the document owns.</summary>
		public PrintDocument_t(PrintController_t aController, NativeInterop.PagingManagerHandle aPagingManager)
		{
			mController = aController;
			mPagingManager = aPagingManager;
		}

		private void Destruct()
		{
			mController = null;
		}
	}
}
