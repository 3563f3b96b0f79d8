/*
 * Pages through an ordered list of print sections as if they were one document. Each section pages
 * itself, and this manager keeps the index of the current section. When a section is already on
 * its last or first page, a next or previous request moves to a neighbouring section. After each
 * move and each display it raises NextPreviousPageStatusChanged with whether a previous and a next
 * page exist. mCurrentSection stays null until MoveToPage(eFirst) has run, so that call must come
 * before DisplayPage, PrintPage or the page properties. With no sections, selecting a section
 * throws from the list indexer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cli;
using Cli.Infrastructure;
using Microsoft.Win32;

namespace bc
{

	internal class PrintPagingManager_t : IDisposable
	{
		public delegate void NextPreviousPageStatusChangedHandler_t
		(
			[MarshalAs(UnmanagedType.U1)]
			bool aPreviousPagePresent, 
			[MarshalAs(UnmanagedType.U1)]
			bool aNextPagePresent
		);

		private NextPreviousPageStatusChangedHandler_t mNextPreviousPageStatusChanged;

		/// <summary>
		/// Holds only sections that reported pages when added, so every stored section has at least
		/// one page.
		/// </summary>
		private IList<PrintPagingSectionIntf_t> mSectionCollection;

		/// <summary>
		/// Always the same object as mSectionCollection[mCurrentSectionNumber]; MoveToSection sets
		/// both together.
		/// </summary>
		private PrintPagingSectionIntf_t mCurrentSection;

		private int mCurrentSectionNumber;

		public PrintPagingManager_t()
		{
			mSectionCollection = new List<PrintPagingSectionIntf_t>();
			mCurrentSectionNumber = 0;
		}

		private void ClearSections()
		{
			Collections.Erase(mSectionCollection);
		}

		/// <summary>
		/// A section without pages is not kept. If it is IDisposable it is disposed here, so the
		/// caller must not use it afterwards.
		/// </summary>
		public void AddSection(PrintPagingSectionIntf_t aSection)
		{
			if (aSection.PagesArePresent)
			{
				mSectionCollection.Add(aSection);
				return;
			}
			IDisposable disposable = aSection as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// When the current section is at a boundary, the page request becomes a section move, and
		/// the selector returned by MoveToSection replaces the requested one. For example, on the
		/// last page of section 0 of 3, eNext moves to section 1 and its first page. On the last
		/// page of the last section, it becomes eCurrent and nothing moves.
		/// </summary>
		public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
		{
			switch (aWhichPage)
			{
			case PrintPagingSectionIntf_t.Selector_t.eFirst:
				aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.eFirst);
				break;
			case PrintPagingSectionIntf_t.Selector_t.eNext:
				if (mCurrentSection.IsOnLastPage)
				{
					aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.eNext);
				}
				break;
			default:
				// Moving back a section returns eCurrent, so the previous section keeps whatever
				// page it was last on rather than jumping to its last page. Any other selector
				// goes to the current section unchanged.
				if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.ePrevious && mCurrentSection.IsOnFirstPage)
				{
					aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.ePrevious);
				}
				break;
			}
			mCurrentSection.MoveToPage(aWhichPage);
			// The status is computed after the move, so listeners see the new position.
			bool nextPagePresent = !IsLastPage;
			bool previousPagePresent = !IsFirstPage;
			OnNextPreviousPageStatusChanged(previousPagePresent, nextPagePresent);
		}

		public virtual void AdjustPageSettingsForPage(PageSettings aPageSettings)
		{
			mCurrentSection.AdjustPageSettingsForPage(aPageSettings);
		}

		public void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
		{
			mCurrentSection.DisplayPage(aGraphics, aClientRectangle);
			bool nextPagePresent = !IsLastPage;
			bool previousPagePresent = !IsFirstPage;
			OnNextPreviousPageStatusChanged(previousPagePresent, nextPagePresent);
		}

		/// <summary>
		/// Unlike DisplayPage, printing raises no status event.
		/// </summary>
		public void PrintPage(Graphics aGraphics, RectangleF aPageRectangle)
		{
			mCurrentSection.PrintPage(aGraphics, aPageRectangle);
		}

		public bool IsLastPage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True only when the page is the last of its section and that section is the last.
				// With 3 sections, this needs index 2.
				return mCurrentSection.IsOnLastPage && mCurrentSectionNumber == mSectionCollection.Count - 1;
			}
		}

		public bool IsFirstPage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mCurrentSection.IsOnFirstPage && mCurrentSectionNumber == 0;
			}
		}

		public event NextPreviousPageStatusChangedHandler_t NextPreviousPageStatusChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mNextPreviousPageStatusChanged = (NextPreviousPageStatusChangedHandler_t)Delegate.Combine(mNextPreviousPageStatusChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mNextPreviousPageStatusChanged = (NextPreviousPageStatusChangedHandler_t)Delegate.Remove(mNextPreviousPageStatusChanged, value);
			}
		}

		[SpecialName]
		protected void raise_NextPreviousPageStatusChanged
		(
			[MarshalAs(UnmanagedType.U1)]
			bool value0, 
			[MarshalAs(UnmanagedType.U1)]
			bool value1
		)
		{
			// The delegate is copied to a local so that an unsubscribe between the null check and
			// the call cannot leave a null to invoke.
			NextPreviousPageStatusChangedHandler_t nextPreviousPageStatusChangedHandler_t = mNextPreviousPageStatusChanged;
			if (nextPreviousPageStatusChangedHandler_t != null)
			{
				nextPreviousPageStatusChangedHandler_t(value0, value1);
			}
		}

		protected virtual void OnNextPreviousPageStatusChanged
		(
			[MarshalAs(UnmanagedType.U1)]
			bool aPreviousPagePresent, 
			[MarshalAs(UnmanagedType.U1)]
			bool aNextPagePresent
		)
		{
			NextPreviousPageStatusChangedHandler_t nextPreviousPageStatusChangedHandler_t = mNextPreviousPageStatusChanged;
			if (nextPreviousPageStatusChangedHandler_t != null)
			{
				nextPreviousPageStatusChangedHandler_t(aPreviousPagePresent, aNextPagePresent);
			}
		}

		/// <summary>
		/// Updates the section index and current section, then returns the selector the new section
		/// should apply to its own pages.
		/// </summary>
		private PrintPagingSectionIntf_t.Selector_t MoveToSection(PrintPagingSectionIntf_t.Selector_t aWhichSection)
		{
			PrintPagingSectionIntf_t.Selector_t result;
			switch (aWhichSection)
			{
			case PrintPagingSectionIntf_t.Selector_t.eFirst:
				mCurrentSectionNumber = 0;
				result = PrintPagingSectionIntf_t.Selector_t.eFirst;
				break;
			case PrintPagingSectionIntf_t.Selector_t.eNext:
			{
				int num = mCurrentSectionNumber;
				if (num < mSectionCollection.Count - 1)
				{
					mCurrentSectionNumber = num + 1;
					result = PrintPagingSectionIntf_t.Selector_t.eFirst;
				}
				else
				{
					result = PrintPagingSectionIntf_t.Selector_t.eCurrent;
				}
				break;
			}
			case PrintPagingSectionIntf_t.Selector_t.ePrevious:
			{
				int num2 = mCurrentSectionNumber;
				if (num2 > 0)
				{
					mCurrentSectionNumber = num2 - 1;
				}
				result = PrintPagingSectionIntf_t.Selector_t.eCurrent;
				break;
			}
			default:
				result = PrintPagingSectionIntf_t.Selector_t.eCurrent;
				break;
			}
			// Runs for every selector, including when the index did not change.
			mCurrentSection = mSectionCollection[mCurrentSectionNumber];
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Sections are cleared only on the true path, which the public Dispose() takes.
			if (A_0)
			{
				ClearSections();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
