/*
 * Builds the Find drop-down menu and sends its clicks to the find controller from
 * Module1.GetFindController. The search items carry a filter object in their Tag. One shared click
 * handler passes that filter to Find, or calls FindTopResults when an item has no filter. Other
 * items switch the controller to its options view, refresh the search or close it. The coordinates
 * item raises LocateCoordinatesClicked for listeners outside the menu.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Security;
using bc;

namespace bc
{
	internal partial class FindMenu_t : ToolStripMenuItem
	{
		#region Member Variables

		private System.Windows.Forms.ToolStripMenuItem mFindNearestMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindAdvancedMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindPoisMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindAddressesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindAddressIntersectionMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindNamedTrailsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindUserDataMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindYelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindNearUserDataMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mRefreshFindResultsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mStopSearchMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mLocateCoordinatesMenuItem;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Events
    public event EventHandler LocateCoordinatesClicked;
		#endregion

		#region Construction, Initialization, and Destruction

		public FindMenu_t()
		{
			try
			{
				this.InitializeComponent();

				// Tags can only be set after InitializeComponent has created the items.
				// HandleFindMenuItemClicked reads them back, and mFindNearestMenuItem, left
				// without a Tag, falls through to FindTopResults.
				mFindPoisMenuItem.Tag = new MapFeatureFindFilter_t(202, 0);
			  mFindAddressesMenuItem.Tag = new AddressFindFilter_t(AddressFindFilter_t.AddressFindType_t.eAddress);
				mFindAddressIntersectionMenuItem.Tag = new AddressFindFilter_t(AddressFindFilter_t.AddressFindType_t.eIntersection);
				mFindNamedTrailsMenuItem.Tag = new FindFilter_t(SearchType_t.eNamedTrail);
				mFindUserDataMenuItem.Tag = new FindFilter_t(SearchType_t.eUserData);
				mFindYelpMenuItem.Tag = new FindFilter_t(SearchType_t.eYelp);
			}
			catch
			{
				// If setup throws, the half-built menu item disposes what it already created
				// before the exception propagates.
				base.Dispose(true);
				throw;
			}
		}


		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					// The finally block makes sure the base class is disposed even when disposing
					// the container throws.
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(false);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindMenu_t));
			mFindNearestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindAdvancedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindPoisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindAddressesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindNamedTrailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindUserDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindYelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindNearUserDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mRefreshFindResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mStopSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mLocateCoordinatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mFindAddressIntersectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripSeparator theSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator theSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator theSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			// 
			// theSeparator1
			// 
			theSeparator1.Name = "theSeparator1";
			resources.ApplyResources(theSeparator1, "theSeparator1");
			// 
			// theSeparator2
			// 
			theSeparator2.Name = "theSeparator2";
			resources.ApplyResources(theSeparator2, "theSeparator2");
			// 
			// theSeparator3
			// 
			theSeparator3.Name = "theSeparator3";
			resources.ApplyResources(theSeparator3, "theSeparator3");
			// 
			// mFindNearestMenuItem
			// 
			this.mFindNearestMenuItem.Name = "mFindNearestMenuItem";
			resources.ApplyResources(this.mFindNearestMenuItem, "mFindNearestMenuItem");
			this.mFindNearestMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindAdvancedMenuItem
			// 
			this.mFindAdvancedMenuItem.Name = "mFindAdvancedMenuItem";
			resources.ApplyResources(this.mFindAdvancedMenuItem, "mFindAdvancedMenuItem");
			this.mFindAdvancedMenuItem.Click += new System.EventHandler(this.HandleFindAdvancedMenuItemClicked);
			// 
			// mFindPoisMenuItem
			// 
			this.mFindPoisMenuItem.Name = "mFindPoisMenuItem";
			resources.ApplyResources(this.mFindPoisMenuItem, "mFindPoisMenuItem");
			this.mFindPoisMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindAddressesMenuItem
			// 
			this.mFindAddressesMenuItem.Name = "mFindAddressesMenuItem";
			resources.ApplyResources(this.mFindAddressesMenuItem, "mFindAddressesMenuItem");
			this.mFindAddressesMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindNamedTrailsMenuItem
			// 
			this.mFindNamedTrailsMenuItem.Name = "mFindNamedTrailsMenuItem";
			resources.ApplyResources(this.mFindNamedTrailsMenuItem, "mFindNamedTrailsMenuItem");
			this.mFindNamedTrailsMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindUserDataMenuItem
			// 
			this.mFindUserDataMenuItem.Name = "mFindUserDataMenuItem";
			resources.ApplyResources(this.mFindUserDataMenuItem, "mFindUserDataMenuItem");
			this.mFindUserDataMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindYelpMenuItem
			// 
			this.mFindYelpMenuItem.Name = "mFindYelpMenuItem";
			resources.ApplyResources(this.mFindYelpMenuItem, "mFindYelpMenuItem");
			this.mFindYelpMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// mFindNearUserDataMenuItem
			// 
			this.mFindNearUserDataMenuItem.Name = "mFindNearUserDataMenuItem";
			resources.ApplyResources(this.mFindNearUserDataMenuItem, "mFindNearUserDataMenuItem");
			this.mFindNearUserDataMenuItem.Click += new System.EventHandler(this.HandleFindNearUserDataClicked);
			// 
			// mRefreshFindResultsMenuItem
			// 
			this.mRefreshFindResultsMenuItem.Name = "mRefreshFindResultsMenuItem";
			resources.ApplyResources(this.mRefreshFindResultsMenuItem, "mRefreshFindResultsMenuItem");
			this.mRefreshFindResultsMenuItem.Click += new System.EventHandler(this.HandleRefreshSearchMenuItemClicked);
			// 
			// mStopSearchMenuItem
			// 
			this.mStopSearchMenuItem.Name = "mStopSearchMenuItem";
			resources.ApplyResources(this.mStopSearchMenuItem, "mStopSearchMenuItem");
			this.mStopSearchMenuItem.Click += new System.EventHandler(this.HandleStopSearchMenuItemClicked);
			// 
			// mLocateCoordinatesMenuItem
			// 
			this.mLocateCoordinatesMenuItem.Name = "mLocateCoordinatesMenuItem";
			resources.ApplyResources(this.mLocateCoordinatesMenuItem, "mLocateCoordinatesMenuItem");
			this.mLocateCoordinatesMenuItem.Click += new System.EventHandler(this.HandleRecenterClicked);
			// 
			// mFindAddressIntersectionMenuItem
			// 
			this.mFindAddressIntersectionMenuItem.Name = "mFindAddressIntersectionMenuItem";
			resources.ApplyResources(this.mFindAddressIntersectionMenuItem, "mFindAddressIntersectionMenuItem");
			this.mFindAddressIntersectionMenuItem.Click += new System.EventHandler(this.HandleFindMenuItemClicked);
			// 
			// FindMenu_t
			// 
			this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFindNearestMenuItem,
            this.mFindAdvancedMenuItem,
            theSeparator1,
            this.mFindPoisMenuItem,
            this.mFindAddressesMenuItem,
            this.mFindAddressIntersectionMenuItem,
            this.mFindNamedTrailsMenuItem,
            this.mFindUserDataMenuItem,
            this.mFindYelpMenuItem,
            this.mFindNearUserDataMenuItem,
            theSeparator2,
            this.mRefreshFindResultsMenuItem,
            this.mStopSearchMenuItem,
            theSeparator3,
            this.mLocateCoordinatesMenuItem});
			resources.ApplyResources(this, "$this");
			this.DropDownOpening += new System.EventHandler(this.HandleOpening);
		}

		#endregion

		#endregion

		#region Private Slots

		private void HandleFindMenuItemClicked(object sender, EventArgs e)
		{
			ToolStripMenuItem itemClicked = sender as ToolStripMenuItem;
			if (itemClicked != null)
			{
				// Any Tag that is not a FindFilter_t gives null here, and that selects the
				// top-results search.
				FindFilter_t findFilter = itemClicked.Tag as FindFilter_t;
				if (findFilter != null)
				{
					Module1.GetFindController().Find(findFilter);
				}
				else
				{
					Module1.GetFindController().FindTopResults();
				}
			}
		}

		private void HandleFindAdvancedMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetFindController().FindViewType = FindViewType_t.eOptions;
		}

		private void HandleRefreshSearchMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetFindController().RefreshSearch();
		}

		private void HandleStopSearchMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetFindController().CloseFind();
		}

		private void HandleRecenterClicked(object sender, EventArgs e)
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation.
			EventHandler handler = LocateCoordinatesClicked;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
