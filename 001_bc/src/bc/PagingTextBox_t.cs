using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// A read-only text box that shows one page of text at a time (a map item's paragraphs in
	/// its balloon); the balloon's paging buttons move between the pages.
	/// </summary>
	internal class PagingTextBox_t : TextBox, PagingControlIntf_t
	{
		private readonly List<string> mPages = new List<string>();
		private uint mCurrentPage;

		public event EventHandler NumberOfPagesChanged;

		public PagingTextBox_t()
		{
			Multiline = true;
			ReadOnly = true;
			WordWrap = true;
			ScrollBars = ScrollBars.Vertical;
			BorderStyle = BorderStyle.None;
		}

		/// <summary>Adds a page; the first one is shown at once.</summary>
		public void AddPage(string aText)
		{
			mPages.Add(aText ?? string.Empty);
			if (mPages.Count == 1)
			{
				ShowPage(1u);
			}
			EventHandler vHandler = NumberOfPagesChanged;
			if (vHandler != null)
			{
				vHandler(this, EventArgs.Empty);
			}
		}

		public uint MyNumPages
		{
			get { return (uint)mPages.Count; }
		}

		/// <summary>The page shown, counted from 1 (0 while there is none).</summary>
		public uint MyCurrentPage
		{
			get { return mCurrentPage; }
		}

		public void GotoMyPreviousPage()
		{
			if (mCurrentPage > 1u)
			{
				ShowPage(mCurrentPage - 1u);
			}
		}

		public void GotoMyNextPage()
		{
			if (mCurrentPage < MyNumPages)
			{
				ShowPage(mCurrentPage + 1u);
			}
		}

		public void GotoMyFirstPage()
		{
			if (MyNumPages > 0u)
			{
				ShowPage(1u);
			}
		}

		public void GotoMyLastPage()
		{
			if (MyNumPages > 0u)
			{
				ShowPage(MyNumPages);
			}
		}

		private void ShowPage(uint aPage)
		{
			mCurrentPage = aPage;
			Text = mPages[(int)aPage - 1];
		}
	}
}
