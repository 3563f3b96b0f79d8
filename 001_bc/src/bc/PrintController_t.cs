using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// Prints or previews a job: the map pages from the print setup's layout in a paging
	/// manager, printed through a PrintDocument_t with the job's printer and page settings.
	/// </summary>
	internal class PrintController_t
	{
		private readonly PrintProperties_t mProperties;
		private readonly PrintMapLayout_t mMapLayout;

		public PrintController_t(PrintProperties_t aProperties, PrintMapLayout_t aMapLayout)
		{
			mProperties = aProperties;
			mMapLayout = aMapLayout;
		}

		public PrintProperties_t Properties
		{
			get { return mProperties; }
		}

		/// <summary>A paging manager over the job's sections; the caller disposes it.</summary>
		private PagingManagerHandle CreatePagingManager()
		{
			PrintPagingManager_t vManager = new PrintPagingManager_t();
			if (mProperties.ShowMap)
			{
				vManager.AddSection(new PrintMapPrinter_t(this, mProperties, new MapLayoutProxy(mMapLayout)));
			}
			return new PagingManagerHandle(vManager);
		}

		/// <summary>
		/// Sends the job to the printer. An error while drawing a page cancels the job and is
		/// shown to the user.
		/// </summary>
		public void Print()
		{
			using (PrintDocument_t vDocument = new PrintDocument_t(this, CreatePagingManager()))
			{
				vDocument.PrinterSettings = mProperties.PrinterSettings;
				vDocument.DefaultPageSettings = (PageSettings)mProperties.PageSettings.Clone();
				vDocument.Print();
				if (vDocument.PrintingException != null)
				{
					MessageBox.Show(Module1.GetApplication().MainWindowHandle, vDocument.PrintingException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>Shows the job's pages; true when the user printed from the preview.</summary>
		public bool PrintPreview()
		{
			using (PrintPreviewForm_t vForm = new PrintPreviewForm_t(Module1.GetApplication().MainWindowHandle, this, mProperties, CreatePagingManager()))
			{
				return vForm.ShowDialog() == DialogResult.OK;
			}
		}
	}
}
