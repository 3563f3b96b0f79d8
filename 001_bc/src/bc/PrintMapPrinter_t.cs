/*
 * Tracks which page of a map layout is current and keeps that index inside the layout's page range
 * as callers step first, next or previous. The page count is read from the layout on every query,
 * so the first and last checks always reflect the current layout. Before a page is printed, its
 * margins are copied into the print settings. Disposal releases managed resources first and then
 * disposes the layout.
 */
#region Using Directives

using System;
using System.Drawing.Printing;
using NativeInterop;

#endregion

namespace bc
{
	internal partial class PrintMapPrinter_t : PrintPagingSectionIntf_t, IDisposable
	{
		private readonly MapLayoutProxy mMapLayout;
		/// <summary>
		/// Zero-based page index; the eNext and ePrevious moves never push it below 0 or above
		/// NumberOfPages - 1.
		/// </summary>
		private int mCurrentPageNumber;
		private PrintController_t mController;
		private PrintProperties_t mPrintProperties;

		public virtual void MoveToPage (PrintPagingSectionIntf_t.Selector_t aWhichPage)
		{
			switch (aWhichPage)
			{
				case PrintPagingSectionIntf_t.Selector_t.eFirst:
					mCurrentPageNumber = 0;
					break;

				case PrintPagingSectionIntf_t.Selector_t.eNext:
					// With 3 pages, index 2 is not below 2, so eNext leaves it on the last page;
					// with 0 pages it stays at 0.
					if (mCurrentPageNumber < mMapLayout.op_MemberSelection().NumberOfPages - 1)
					{
						mCurrentPageNumber++;
					}
					break;

				case PrintPagingSectionIntf_t.Selector_t.ePrevious:
					if (mCurrentPageNumber > 0)
					{
						mCurrentPageNumber--;
					}
					break;
			}
		}

		public virtual void AdjustPageSettingsForPage (PageSettings aPageSettings)
		{
			PrintMapLayout_t.MapPage_t theMapPage = mMapLayout.op_MemberSelection().GetMapPage(mCurrentPageNumber);
			aPageSettings.Margins = theMapPage.Margins;
		}

		public virtual bool PagesArePresent
		{
			get { return mMapLayout.op_MemberSelection().NumberOfPages > 0; }
		}

		public virtual bool IsOnFirstPage
		{
			get { return mCurrentPageNumber == 0; }
		}

		public virtual bool IsOnLastPage
		{
			// With no pages this compares against -1, so it is false while IsOnFirstPage is still
			// true.
			get { return mCurrentPageNumber == mMapLayout.op_MemberSelection().NumberOfPages - 1; }
		}

		protected virtual void Dispose (bool disposing)
		{
			if (disposing)
			{
				// Release managed resources.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					// In finally so the layout is disposed even when ReleaseManagedResources
					// throws.
					mMapLayout.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
