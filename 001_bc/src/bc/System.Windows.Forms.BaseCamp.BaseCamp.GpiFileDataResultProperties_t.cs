/*
 * A paged view of one GPI result. Page 1 is always the details control with the description and
 * position. Page 2 is a contacts control, added only when at least one contact field has text, so
 * there are one or two pages. The navigation methods move the 1-based mCurrentPage within that
 * range. ShowProperties then swaps the chosen control into the layout, docked to fill. The
 * NumberOfPagesChanged accessors update the delegate field without a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace bc {
	internal partial class GpiFileDataResultProperties_t : UserControl, PagingControlIntf_t {
		public GpiFileDataResultProperties_t(string aDescription, PositionTag_t aPosition, string aStreet, string aCity, string aState, string aZip, string aCountry, string aPhone, string aPhone2, string aFax, string aEmail, string aHomepage, string aExtraInfo) {
			this.mControls = new List<Control>();
			// These defaults keep the page fields valid before the pages are counted.
			this.mNumPages = 1u;
			this.mCurrentPage = 1u;
			try {
				this.InitializeComponent();
				GpiFileDataResultDetails_t details = new GpiFileDataResultDetails_t(aDescription, aPosition);
				this.mControls.Add(details);
				// Any one non-empty field is enough for the contacts page; for example, a phone
				// number alone adds it. If every field is null or empty, there is only one page.
				if (!string.IsNullOrEmpty(aStreet) || !string.IsNullOrEmpty(aCity) || !string.IsNullOrEmpty(aState) || !string.IsNullOrEmpty(aZip) || !string.IsNullOrEmpty(aCountry) || !string.IsNullOrEmpty(aPhone) || !string.IsNullOrEmpty(aPhone2) || !string.IsNullOrEmpty(aFax) || !string.IsNullOrEmpty(aEmail) || !string.IsNullOrEmpty(aHomepage) || !string.IsNullOrEmpty(aExtraInfo)) {
					GpiFileDataResultContactsControl_t contacts = new GpiFileDataResultContactsControl_t();
					contacts.Display(aStreet, aCity, aState, aZip, aCountry, aPhone, aPhone2, aFax, aEmail, aHomepage, aExtraInfo);
					this.mControls.Add(contacts);
				}
				// The page count is the number of controls built, either 1 or 2.
				this.mNumPages = (uint)this.mControls.Count;
				// Shows page 1, the details control.
				this.ShowProperties();
			}
			catch {
				base.Dispose(true);
				throw;
			}
		}

		public virtual event EventHandler NumberOfPagesChanged {
			add {
				EventHandler eventHandler = this.NumberOfPagesChangedEvent;
				EventHandler eventHandler2;
				// The loop retries the swap until no other thread has changed the field between
				// the read and the CompareExchange, so a concurrent subscription is not lost.
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.NumberOfPagesChangedEvent, value2, eventHandler2);
				} while (eventHandler != eventHandler2);
			}
			remove {
				EventHandler eventHandler = this.NumberOfPagesChangedEvent;
				EventHandler eventHandler2;
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.NumberOfPagesChangedEvent, value2, eventHandler2);
				} while (eventHandler != eventHandler2);
			}
		}

		protected virtual void raise_NumberOfPagesChanged(object value0, EventArgs value1) {
			// The local copy guards against an unsubscribe on another thread emptying the field
			// between the null check and the call.
			EventHandler numberOfPagesChangedEvent = this.NumberOfPagesChangedEvent;
			if (numberOfPagesChangedEvent != null) {
				numberOfPagesChangedEvent(value0, value1);
			}
		}

		public virtual void GotoMyPreviousPage() {
			// The guard keeps the page from dropping to 0, which would make ShowProperties read
			// mControls at index -1.
			if (this.MyCurrentPage > 1u) {
				this.mCurrentPage -= 1u;
				this.ShowProperties();
			}
		}

		public virtual void GotoMyNextPage() {
			// For example, with two pages, page 1 moves to page 2. On page 2 nothing changes.
			if (this.MyCurrentPage < this.MyNumPages) {
				this.mCurrentPage += 1u;
				this.ShowProperties();
			}
		}

		public virtual void GotoMyFirstPage() {
			this.mCurrentPage = 1u;
			this.ShowProperties();
		}

		public virtual void GotoMyLastPage() {
			this.mCurrentPage = this.MyNumPages;
			this.ShowProperties();
		}

		public virtual uint MyNumPages {
			get {
				return this.mNumPages;
			}
		}

		public virtual uint MyCurrentPage {
			get {
				return this.mCurrentPage;
			}
		}

		private void InitializeComponent() {
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GpiFileDataResultProperties_t));
			this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.mMainLayout, "mMainLayout");
			this.mMainLayout.Name = "mMainLayout";
			this.Controls.Add(this.mMainLayout);
			componentResourceManager.ApplyResources(this, "$this");
			this.Name = "GpiFileDataResultProperties_t";
			this.ResumeLayout(false);
		}

		private void ShowProperties() {
			// Page numbers are 1-based, so page 2 selects mControls[1].
			Control item = this.mControls[(int)this.mCurrentPage - 1];
			item.Dock = DockStyle.Fill;
			// Clearing only removes the previous page from the layout. It stays in mControls for
			// when the user pages back.
			this.mMainLayout.Controls.Clear();
			this.mMainLayout.Controls.Add(item);
		}

		private void DestroyComponents() {
			if (components != null) {
				components.Dispose();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					this.DestroyComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		private EventHandler NumberOfPagesChangedEvent;

		private global::System.ComponentModel.Container components;

		private global::System.Windows.Forms.TableLayoutPanel mMainLayout;

		/// <summary>
		/// Holds one control per page, in page order.
		/// </summary>
		private List<Control> mControls;

		private uint mNumPages;

		private uint mCurrentPage;
	}
}
