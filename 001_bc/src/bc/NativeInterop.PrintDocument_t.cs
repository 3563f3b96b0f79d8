using NativeInterop;

namespace bc
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	internal partial class PrintDocument_t : System.Drawing.Printing.PrintDocument
	{

		public System.Exception PrintingException
		{
			get
			{
			    return mPrintingException;
			}
		}

		/// <summary>
		/// Each print job rewinds the paging manager to its first page so a second print or preview
		/// starts from page one.
		/// </summary>
		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
		    mPrintingException = null;
		    mPagingManager.op_MemberSelection().MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);

		}

		/// <summary>
		/// Any exception while drawing is stored in PrintingException and cancels the job rather
		/// than escaping from the print loop.
		/// </summary>
		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
		    try
		    {
		        // Draw a page of the print job
		        PrintPage(e);
		        base.OnPrintPage(e);

		    }
		    catch (Exception ex)
		    {
		        mPrintingException = ex;
		        // Stop the print job
		        e.Cancel = true;
		    }
		}

		protected override void OnQueryPageSettings(System.Drawing.Printing.QueryPageSettingsEventArgs e)
		{
		    // Get the default page settings and make any adjustments if needed
		    e.PageSettings = DefaultPageSettings.Clone() as System.Drawing.Printing.PageSettings;

		    // Adjust the page settings from the paging manager. This will insure that
		    //  the page size, paper source and paper kind are correct
		    mPagingManager.op_MemberSelection().AdjustPageSettingsForPage(e.PageSettings);
		}

		/// <summary>
		/// Draws one page through the paging manager and tells the print loop whether another page
		/// follows.
		/// </summary>
		private void PrintPage(System.Drawing.Printing.PrintPageEventArgs aArgs)
		{
		    float hardMarginX;
		    float hardMarginY;

		    Graphics g = aArgs.Graphics;

		    // We want to work in 1/100 of an inch units (or pixels)
		    g.PageUnit = GraphicsUnit.Display;

		    hardMarginX = 0;
		    hardMarginY = 0;

		    // For the CE print driver, we need to account for the machine's
		    // hardwired margins, which is indicated by HardXMargin and HardYMargin
		    if (!PrintController.IsPreview)
		    {
		        hardMarginX = DefaultPageSettings.HardMarginX; // Left Right Margin
		        hardMarginY = DefaultPageSettings.HardMarginY; // Top Bottom Margin
		    }

		    // Get rectangle of print area in 1/100 inches. This rectangle will be given
		    // to the paging manager so it can print appropriately
		    RectangleF pageRect = new RectangleF((aArgs.MarginBounds.X - hardMarginX) * .01f,
		                                         (aArgs.MarginBounds.Y - hardMarginY) * .01f,
		                                         aArgs.MarginBounds.Width * .01f,
		                                         aArgs.MarginBounds.Height * .01f);

		    mPagingManager.op_MemberSelection().PrintPage(g, pageRect);

		    // Determine if this is the last page. Note that if there is a page split, it's 
		    // possible that the paging manager may have more pages in a particular section than
		    // this form printed.
		    aArgs.HasMorePages = !mPagingManager.op_MemberSelection().IsLastPage;
		    // The manager only advances when more pages exist, so the last page stays current
		    // after the job ends.
		    if (!mPagingManager.op_MemberSelection().IsLastPage)
		    {
		        mPagingManager.op_MemberSelection().MoveToPage(PrintPagingSectionIntf_t.Selector_t.eNext);
		    }
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		    if (disposing)
		    {
		        try
		        {
		            this.Destruct();
		        }
		        finally
		        {
		            try
		            {
		                base.Dispose(true);
		            }
		            finally
		            {
		                ((IDisposable) mPagingManager).Dispose();
		            }
		        }
		    }
		    else
		    {
		        base.Dispose(false);
		    }
		}

		private PrintController_t mController;
		private readonly NativeInterop.PagingManagerHandle mPagingManager;
		private System.Exception mPrintingException;
	}
}
