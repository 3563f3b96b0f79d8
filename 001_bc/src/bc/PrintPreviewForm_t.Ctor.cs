using System.Windows.Forms;

namespace bc
{
	internal partial class PrintPreviewForm_t
	{
		/// <summary>
		/// Previews the pages of aPagingManager (owned by the form) from the first one; Print
		/// prints the job through aController.
		/// </summary>
		public PrintPreviewForm_t(Form aOwner, PrintController_t aController, PrintProperties_t aPrintProperties, NativeInterop.PagingManagerHandle aPagingManager)
			: base(aOwner)
		{
			mController = aController;
			mPrintProperties = aPrintProperties;
			mPagingManager = aPagingManager;
			InitializeComponent();
			mPagingManager.op_MemberSelection().NextPreviousPageStatusChanged += HandleNextPreviousPageStatusChanged;
			mPagingManager.op_MemberSelection().MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
		}

		private void ReleaseManagedResources()
		{
			mPagingManager.op_MemberSelection().NextPreviousPageStatusChanged -= HandleNextPreviousPageStatusChanged;
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
