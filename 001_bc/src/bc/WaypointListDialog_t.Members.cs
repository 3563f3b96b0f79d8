/*
 * Hand-written halves of two designer-built classes. WaypointList_t is a virtual list whose rows
 * come from a FolderDataListCache_t filtered to waypoints. WaypointListDialog_t listens to that
 * list and to its owner form, and its OK button starts disabled. Each DisposeOfManagedResources
 * removes the handlers its constructor added.
 */
using System.Windows.Forms;

namespace bc
{
	partial class WaypointList_t
	{
		/// <summary>
		/// The waypoints of the selected group, in a virtual list with the waypoint columns.
		/// </summary>
		public WaypointList_t()
		{
			InitializeComponent();
			mHeader = new FolderDataListHeader_t(this);
			mCache = new FolderDataListCache_t(mHeader);
			mCache.BeforeDisplayCacheChange += HandleBeforeDisplayCacheChange;
			mCache.DisplayCacheChanged += HandleDisplayCacheChanged;
			// The filter is set on both the cache and the header before Fill, so the first fill
			// already holds only waypoints.
			mCache.CurrentFilter = DataFilterType_t.eWaypoint;
			mHeader.DisplayFilter(DataFilterType_t.eWaypoint);
			// In virtual mode the list asks for each row it shows by its index, and the cache
			// supplies the item.
			RetrieveVirtualItem += HandleRetrieveVirtualItem;
			mCache.Fill();
		}

		private void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
		{
			aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
		}

		private void DisposeOfManagedResources()
		{
			mCache.BeforeDisplayCacheChange -= HandleBeforeDisplayCacheChange;
			mCache.DisplayCacheChanged -= HandleDisplayCacheChanged;
			mCache.Dispose();
			mHeader.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}
	}

	partial class WaypointListDialog_t
	{
		/// <summary>
		/// Lets the user pick one waypoint; the dialog goes away with its owner.
		/// </summary>
		public WaypointListDialog_t(Form aOwner) : base(aOwner)
		{
			InitializeComponent();
			mOwner = aOwner;
			mOkButton.Enabled = false;
			mWaypointList.ItemSelectionChanged += HandleItemSelectionChanged;
			// In virtual mode a range selection raises VirtualItemsSelectionRangeChanged instead
			// of one ItemSelectionChanged per item, so both events are handled.
			mWaypointList.VirtualItemsSelectionRangeChanged += HandleVirtualItemsSelectionRangeChanged;
			mWaypointList.DoubleClick += HandleListDoubleClick;
			if (aOwner != null)
			{
				aOwner.FormClosed += HandleOwnerClosed;
				aOwner.VisibleChanged += HandleOwnerVisibleChanged;
			}
		}

		private void DisposeOfManagedResources()
		{
			// This is the same null test as in the constructor. Removing the owner's handlers
			// stops the owner from calling into a disposed dialog.
			if (mOwner != null)
			{
				mOwner.FormClosed -= HandleOwnerClosed;
				mOwner.VisibleChanged -= HandleOwnerVisibleChanged;
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		private readonly Form mOwner;
	}
}
