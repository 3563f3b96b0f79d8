/*
 * An owner-drawn, single-column list shows a tree of display groups as flat rows, with collapsible
 * parents, arrow-key and glyph navigation, and a context menu for adding lists or list folders.
 * RefreshList walks the display group manager's roots through Populate, which reuses rows kept in
 * mItemsDictionary or builds them with Create and skips the children of collapsed rows. ShowItems
 * then makes Items match that ordered list in place. mSelectedItem holds the chosen row apart from
 * the ListView's own selection, and drawing and icon choice read from it. Every collapse change,
 * whether from a click, a double click or an arrow key, ends in RefreshList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class DisplayGroupSelectionList_t : ListView
	{
		public event EventHandler AddList;

		public event EventHandler AddListFolder;

		/// <summary>
		/// The one row treated as chosen. It is set in OnItemSelectionChanged and stays set when
		/// the ListView's own selection is cleared. Deselect events never reset it; it is cleared
		/// when its group is removed or when SelectedGroup is given a group with no row.
		/// </summary>
		private ListViewItem mSelectedItem;

		/// <summary>
		/// Row under the pointer, or null. Its IsMouseHover flag is true only while the pointer is
		/// over its expand glyph.
		/// </summary>
		private FolderListItem_t mMouseHoverItem;

		private DropDownArrow_t mDropDownArrow;

		private ImageList mFolderImages;

		private ColumnHeader mFolderName;

		private ImageList mContextMenuImages;

		private ContextMenuStrip mContextMenu;

		private ToolStripMenuItem mAddListMenuStripItem;

		private ToolStripMenuItem mAddListFolderMenuStripItem;

		private ToolStripMenuItem mAddADMListMenuStripItem;

		/// <summary>
		/// Rows keyed by group Id, so refreshes reuse the same row objects. A row can be found here
		/// even while a collapsed ancestor keeps it out of Items.
		/// </summary>
		private Dictionary<Guid, FolderListItem_t> mItemsDictionary;

		/// <summary>
		/// Populate skips any group in this list, together with all of its descendants.
		/// </summary>
		private List<DisplayGroup_t> mIgnoreList;

		/// <summary>
		/// Armed on every resize; its tick sets the column width.
		/// </summary>
		private Timer mSizeChangedTimer;

		private Timer mScrollTimer;

		private int mScrollDirection;

		private bool mSuspendItemSelectionChanged;

		private bool mShowFlatGroups;

		private bool mShowAddList;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The getter reads the group from mSelectedItem's Tag. Setting Selected on a row fires
		/// OnItemSelectionChanged, which updates mSelectedItem; EnsureVisible first expands any
		/// collapsed ancestors so the row gets an index.
		/// </summary>
		public DisplayGroup_t SelectedGroup
		{
			get
			{
				ListViewItem obj = mSelectedItem;
				if (obj != null)
				{
					return obj.Tag as DisplayGroup_t;
				}
				return null;
			}
			set
			{
				if (mItemsDictionary.ContainsKey(value.Id))
				{
					FolderListItem_t folderListItem_t = mItemsDictionary[value.Id];
					folderListItem_t.Selected = true;
					EnsureVisible(folderListItem_t);
					FocusedItem = folderListItem_t;
				}
				else
				{
					mSelectedItem = null;
				}
			}
		}

		public List<DisplayGroup_t> IgnoreList => mIgnoreList;

		public bool ShowFlatGroups
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowFlatGroups;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mShowFlatGroups = value;
			}
		}

		public bool ShowAddlist
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowAddList;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mShowAddList = value;
			}
		}

		/// <summary>
		/// Drops every cached row and rebuilds from the tree. mMouseHoverItem is cleared so it
		/// cannot point at a row that has been removed.
		/// </summary>
		public void Fill()
		{
			BeginUpdate();
			mMouseHoverItem = null;
			mItemsDictionary.Clear();
			Items.Clear();
			RefreshList();
			EndUpdate();
			Invalidate();
		}

		/// <summary>
		/// Clears stored references to the group before removing its row. Only the group's own row
		/// is removed here. RemoveEmptyGroup then drops rows of groups that are left with no
		/// children.
		/// </summary>
		public void RemoveDisplayGroup(DisplayGroup_t aGroup)
		{
			ListViewItem obj = mSelectedItem;
			if (obj != null && obj.Tag == (object)aGroup)
			{
				mSelectedItem = null;
			}
			FolderListItem_t folderListItem_t = mMouseHoverItem;
			if (folderListItem_t != null && folderListItem_t.Tag == (object)aGroup)
			{
				mMouseHoverItem = null;
			}
			if (mItemsDictionary.ContainsKey(aGroup.Id))
			{
				FolderListItem_t value = mItemsDictionary[aGroup.Id];
				mItemsDictionary.Remove(aGroup.Id);
				Items.Remove(value);
			}
			RemoveEmptyGroup();
			Invalidate();
		}

		/// <summary>
		/// After the text changes, RefreshList reruns the flatten-and-reconcile pass so Items
		/// matches the current tree. The chosen row is then scrolled back into view.
		/// </summary>
		public void RenameDisplayGroup(DisplayGroup_t aGroup)
		{
			if (mItemsDictionary.ContainsKey(aGroup.Id))
			{
				mItemsDictionary[aGroup.Id].Text = aGroup.Name;
				RefreshList();
				ListViewItem obj = mSelectedItem;
				if (obj != null && obj.Tag == (object)aGroup)
				{
					EnsureVisible(mSelectedItem as FolderListItem_t);
				}
				Invalidate();
			}
		}

		protected new void raise_AddList(object value0, EventArgs value1)
		{
			AddList?.Invoke(value0, value1);
		}

		protected new void raise_AddListFolder(object value0, EventArgs value1)
		{
			AddListFolder?.Invoke(value0, value1);
		}

		/// <summary>
		/// Repaints the chosen row as focus leaves. An Index of -1 means the row is not in Items
		/// and has nothing to paint.
		/// </summary>
		protected override void OnLostFocus(EventArgs aArgs)
		{
			ListViewItem obj = mSelectedItem;
			if (obj != null && obj.Index != -1)
			{
				RedrawItems(mSelectedItem.Index, mSelectedItem.Index, invalidateOnly: true);
			}
			base.OnLostFocus(aArgs);
		}

		/// <summary>
		/// The selected look depends on reference equality with mSelectedItem, not on ListView
		/// state. As a result, at most one row is drawn as selected.
		/// </summary>
		protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
		{
			base.OnDrawItem(aArgs);
			if (aArgs.ItemIndex >= 0)
			{
				DisplayGroupSelectionListItem_t displayGroupSelectionListItem_t = aArgs.Item as DisplayGroupSelectionListItem_t;
				byte arg1 = (byte)(object.ReferenceEquals(aArgs.Item, mSelectedItem) ? 1 : 0);
				displayGroupSelectionListItem_t.IsSelected = arg1 != 0;
				displayGroupSelectionListItem_t.Draw(aArgs);
			}
		}

		/// <summary>
		/// The width change is deferred to the timer tick; this only arms the timer.
		/// </summary>
		protected override void OnSizeChanged(EventArgs aArgs)
		{
			base.OnSizeChanged(aArgs);
			Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
			Timer obj = mSizeChangedTimer;
			if (obj != null)
			{
				obj.Start();
			}
		}

		/// <summary>
		/// A double click anywhere on a row toggles its collapsed state and rebuilds the rows.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Point pt = PointToClient(Control.MousePosition);
			ListViewItem itemAt = GetItemAt(pt.X, pt.Y);
			if (itemAt != null)
			{
				FolderListItem_t obj = itemAt as FolderListItem_t;
				byte arg = (byte)((!obj.Collapsed) ? 1 : 0);
				obj.Collapsed = arg != 0;
				HandleDisplayGroupCollapsedChanged(obj.DisplayGroup);
			}
		}

		/// <summary>
		/// A single left click toggles only when it lands inside GlyphBounds of a row whose glyph
		/// is not eNone.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			ListViewItem itemAt = GetItemAt(e.X, e.Y);
			if (itemAt == null)
			{
				return;
			}
			FolderListItem_t folderListItem_t = itemAt as FolderListItem_t;
			if (folderListItem_t.Glyph == RenderUtilItem_t.Glyph_t.eNone || !folderListItem_t.GlyphBounds.Contains(e.Location))
			{
				return;
			}
			byte arg = (byte)((!folderListItem_t.Collapsed) ? 1 : 0);
			folderListItem_t.Collapsed = arg != 0;
			HandleDisplayGroupCollapsedChanged(folderListItem_t.DisplayGroup);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (mMouseHoverItem != null)
			{
				mMouseHoverItem.IsMouseHover = false;
				if (mMouseHoverItem.Index != -1)
				{
					RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, invalidateOnly: true);
				}
				mMouseHoverItem = null;
			}
		}

		/// <summary>
		/// Hover tracking pauses while the left button is held. flag is true only when the pointer
		/// is on a real glyph. Example: moving from A's glyph onto A's text gives flag false, so A
		/// loses hover and is repainted, while mMouseHoverItem stays A.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if ((e.Button & MouseButtons.Left) != 0)
			{
				return;
			}
			bool flag = false;
			ListViewItem itemAt = GetItemAt(e.X, e.Y);
			FolderListItem_t folderListItem_t = itemAt as FolderListItem_t;
			if (itemAt != null && folderListItem_t.Glyph != RenderUtilItem_t.Glyph_t.eNone && folderListItem_t.GlyphBounds.Contains(e.Location))
			{
				flag = true;
			}
			FolderListItem_t folderListItem_t2 = mMouseHoverItem;
			if (folderListItem_t2 != null && (!flag || !ReferenceEquals(itemAt, folderListItem_t2)))
			{
				folderListItem_t2.IsMouseHover = false;
				if (mMouseHoverItem.Index != -1)
				{
					RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, invalidateOnly: true);
				}
			}
			// This follows the row under the pointer even off its glyph; IsMouseHover alone
			// records glyph hover.
			mMouseHoverItem = folderListItem_t;
			if (folderListItem_t != null && !folderListItem_t.IsMouseHover && flag)
			{
				mMouseHoverItem.IsMouseHover = true;
				if (mMouseHoverItem.Index != -1)
				{
					RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, invalidateOnly: true);
				}
			}
		}

		/// <summary>
		/// Rows whose CanBeSelected is false are deselected at once, and the previous choice stays.
		/// mSelectedItem is reassigned before both ChangeItemSelectedState calls, so the old row
		/// gets its unselected icon and the new row its selected one. Any handled selection change
		/// closes an open context menu.
		/// </summary>
		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			base.OnItemSelectionChanged(e);
			if (!mSuspendItemSelectionChanged)
			{
				if (e.IsSelected)
				{
					FolderListItem_t obj = e.Item as FolderListItem_t;
					if (!obj.CanBeSelected)
					{
						e.Item.Selected = false;
						return;
					}
					ListViewItem obj2 = mSelectedItem;
					mSelectedItem = e.Item;
					if (obj2 != null)
					{
						ChangeItemSelectedState(obj2);
						if (obj2.Index != -1)
						{
							RedrawItems(obj2.Index, obj2.Index, invalidateOnly: true);
						}
					}
					FocusedItem = mSelectedItem;
					ChangeItemSelectedState(mSelectedItem);
					RedrawItems(mSelectedItem.Index, mSelectedItem.Index, invalidateOnly: true);
				}
				if (ContextMenuStrip != null)
				{
					ContextMenuStrip.Close();
				}
			}
		}

		/// <summary>
		/// Left collapses an expanded row, or else moves to a parent that can be selected. Right
		/// expands a collapsed row, or else selects the first child. Nothing is selected when that
		/// child has no row in mItemsDictionary.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (e.KeyCode == Keys.Left)
			{
				ListViewItem obj = mSelectedItem;
				if (obj != null)
				{
					FolderListItem_t obj2 = obj as FolderListItem_t;
					if (obj2.CanCollapse && !obj2.Collapsed)
					{
						e.Handled = true;
						obj2.Collapsed = true;
						HandleDisplayGroupCollapsedChanged(obj2.DisplayGroup);
						return;
					}
					if (obj2.Parent != null && obj2.Parent.CanBeSelected)
					{
						e.Handled = true;
						obj2.Parent.Selected = true;
						return;
					}
				}
			}
			if (e.KeyCode == Keys.Right)
			{
				ListViewItem obj3 = mSelectedItem;
				if (obj3 != null)
				{
					FolderListItem_t obj4 = obj3 as FolderListItem_t;
					if (obj4.CanCollapse)
					{
						if (obj4.Collapsed)
						{
							e.Handled = true;
							obj4.Collapsed = false;
							HandleDisplayGroupCollapsedChanged(obj4.DisplayGroup);
						}
						else if (obj4.DisplayGroup.Children.Count != 0 && mItemsDictionary.TryGetValue(obj4.DisplayGroup.Children[0].Id, out FolderListItem_t firstChild))
						{
							e.Handled = true;
							firstChild.Selected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Up and Down skip rows that cannot be selected. Example: row 2 is chosen, row 1 cannot be
		/// selected and row 0 can; Up checks 1, skips it and selects 0. If no selectable row exists
		/// in that direction, nothing moves, but the key still counts as handled.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up && mSelectedItem != null)
			{
				e.Handled = true;
				int num = mSelectedItem.Index - 1;
				while (num >= 0)
				{
					FolderListItem_t folderListItem_t = Items[num] as FolderListItem_t;
					if (folderListItem_t.CanBeSelected)
					{
						folderListItem_t.Selected = true;
						break;
					}
					num--;
				}
			}
			else if (e.KeyCode == Keys.Down && mSelectedItem != null)
			{
				e.Handled = true;
				int num2 = mSelectedItem.Index + 1;
				while (num2 < Items.Count)
				{
					FolderListItem_t folderListItem_t2 = Items[num2] as FolderListItem_t;
					if (folderListItem_t2.CanBeSelected)
					{
						folderListItem_t2.Selected = true;
						break;
					}
					num2++;
				}
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Adds rows depth-first, parent before children. A group flagged IsGroup with no children,
		/// or any group ShouldDisplay rejects, adds nothing. When Create returns null, the whole
		/// subtree is dropped. A collapsed row is added, but its children are not.
		/// </summary>
		private void Populate(DisplayGroup_t aDisplayGroup, List<FolderListItem_t> aListOfItems)
		{
			if (!ShouldDisplay(aDisplayGroup) || (aDisplayGroup.IsGroup && aDisplayGroup.Children.Count == 0))
			{
				return;
			}
			FolderListItem_t folderListItem_t;
			if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
			{
				folderListItem_t = mItemsDictionary[aDisplayGroup.Id];
			}
			else
			{
				folderListItem_t = Create(aDisplayGroup);
			}
			if (folderListItem_t == null)
			{
				return;
			}
			aListOfItems.Add(folderListItem_t);
			if (folderListItem_t.Collapsed)
			{
				return;
			}
			foreach (DisplayGroup_t item in aDisplayGroup.Children)
			{
				Populate(item, aListOfItems);
			}
		}

		private void RefreshList()
		{
			List<FolderListItem_t> list = new List<FolderListItem_t>();
			using (IEnumerator<DisplayGroup_t> enumerator = Module1.GetDisplayGroupManager().Roots.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					do
					{
						DisplayGroup_t item = enumerator.Current;
						Populate(item, list);
					}
					while (enumerator.MoveNext());
				}
			}
			ShowItems(list);
		}

		/// <summary>
		/// OwnerDraw makes OnDrawItem paint every row. Both the "Add List" and "Add ADM List" items
		/// go to HandleAddListClicked, so both raise AddList. The size timer waits 500 ms and the
		/// scroll timer 400 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DisplayGroupSelectionList_t));
			this.mFolderName = new System.Windows.Forms.ColumnHeader();
			this.mFolderImages = new System.Windows.Forms.ImageList(this.components);
			this.mSizeChangedTimer = new System.Windows.Forms.Timer(this.components);
			this.mScrollTimer = new System.Windows.Forms.Timer(this.components);
			this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mContextMenuImages = new System.Windows.Forms.ImageList(this.components);
			this.mAddListMenuStripItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mAddADMListMenuStripItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mAddListFolderMenuStripItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mContextMenu.SuspendLayout();
			base.SuspendLayout();
			this.mFolderName.Width = -2;
			this.mFolderImages.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("mFolderImages.ImageStream");
			this.mFolderImages.TransparentColor = System.Drawing.Color.Transparent;
			this.mFolderImages.Images.SetKeyName(0, "AllData.png");
			this.mFolderImages.Images.SetKeyName(1, "AllDataPending.png");
			this.mFolderImages.Images.SetKeyName(2, "AllDataComplete.png");
			this.mFolderImages.Images.SetKeyName(3, "AllDataSelected.png");
			this.mFolderImages.Images.SetKeyName(4, "AllDataSelectedPending.png");
			this.mFolderImages.Images.SetKeyName(5, "AllDataSelectedComplete.png");
			this.mFolderImages.Images.SetKeyName(6, "Folder.png");
			this.mFolderImages.Images.SetKeyName(7, "FolderPending.png");
			this.mFolderImages.Images.SetKeyName(8, "FolderComplete.png");
			this.mFolderImages.Images.SetKeyName(9, "FolderSelected.png");
			this.mFolderImages.Images.SetKeyName(10, "FolderSelectedPending.png");
			this.mFolderImages.Images.SetKeyName(11, "FolderSelectedComplete.png");
			this.mFolderImages.Images.SetKeyName(12, "SpecialFolder.png");
			this.mFolderImages.Images.SetKeyName(13, "SpecialFolderPending.png");
			this.mFolderImages.Images.SetKeyName(14, "SpecialFolderComplete.png");
			this.mFolderImages.Images.SetKeyName(15, "SpecialFolderSelected.png");
			this.mFolderImages.Images.SetKeyName(16, "SpecialFolderSelectedPending.png");
			this.mFolderImages.Images.SetKeyName(17, "SpecialFolderSelectedComplete.png");
			this.mFolderImages.Images.SetKeyName(18, "List.png");
			this.mFolderImages.Images.SetKeyName(19, "ListPending.png");
			this.mFolderImages.Images.SetKeyName(20, "ListComplete.png");
			this.mFolderImages.Images.SetKeyName(21, "ListSelected.png");
			this.mFolderImages.Images.SetKeyName(22, "ListSelectedPending.png");
			this.mFolderImages.Images.SetKeyName(23, "ListSelectedComplete.png");
			this.mFolderImages.Images.SetKeyName(24, "Colorado.png");
			this.mFolderImages.Images.SetKeyName(25, "Rhino.png");
			this.mFolderImages.Images.SetKeyName(26, "Nuvi.png");
			this.mFolderImages.Images.SetKeyName(27, "USB.png");
			this.mFolderImages.Images.SetKeyName(28, "RemovableMedia.png");
			this.mFolderImages.Images.SetKeyName(29, "Chartplotter.png");
			this.mFolderImages.Images.SetKeyName(30, "Chart.png");
			this.mFolderImages.Images.SetKeyName(31, "DataCardProgrammer.png");
			this.mFolderImages.Images.SetKeyName(32, "Map.png");
			this.mFolderImages.Images.SetKeyName(33, "GeocacheQuery.png");
			this.mFolderImages.Images.SetKeyName(34, "Zumo.png");
			this.mFolderImages.Images.SetKeyName(35, "Oregon.png");
			this.mFolderImages.Images.SetKeyName(36, "AdmFile.png");
			this.mFolderImages.Images.SetKeyName(37, "AdmFileComplete.png");
			this.mFolderImages.Images.SetKeyName(38, "AdmFilePending.png");
			this.mFolderImages.Images.SetKeyName(39, "AdmFileSelected.png");
			this.mFolderImages.Images.SetKeyName(40, "AdmFileSelectedComplete.png");
			this.mFolderImages.Images.SetKeyName(41, "AdmFileSelectedPending.png");
			this.mFolderImages.Images.SetKeyName(42, "Adventure.png");
			this.mFolderImages.Images.SetKeyName(43, "Adv Activity Hiking Template.png");
			this.mFolderImages.Images.SetKeyName(44, "Adv Activity Running Template.png");
			this.mFolderImages.Images.SetKeyName(45, "Adv Activity Bicycling Template.png");
			this.mFolderImages.Images.SetKeyName(46, "Adv Activity Dirt Biking Template.png");
			this.mFolderImages.Images.SetKeyName(47, "Adv Activity Motorcycling Template.png");
			this.mFolderImages.Images.SetKeyName(48, "Adv Activity Walking Template.png");
			this.mFolderImages.Images.SetKeyName(49, "Adv Activity Rock climbing Template.png");
			this.mFolderImages.Images.SetKeyName(50, "Adv Activity Mountaineering Template.png");
			this.mFolderImages.Images.SetKeyName(51, "Adv Activity Hunting Template.png");
			this.mFolderImages.Images.SetKeyName(52, "Adv Activity Skiing Template.png");
			this.mFolderImages.Images.SetKeyName(53, "Adv Activity Snowboarding Template.png");
			this.mFolderImages.Images.SetKeyName(54, "Adv Activity Mountain Biking Template.png");
			this.mFolderImages.Images.SetKeyName(55, "Adv Activity Geocaching Template.png");
			this.mFolderImages.Images.SetKeyName(56, "Adv Activity Gliding Template.png");
			this.mFolderImages.Images.SetKeyName(57, "Adv Activity Horseback Riding Template.png");
			this.mFolderImages.Images.SetKeyName(58, "Adv Activity Trekking Template.png");
			this.mFolderImages.Images.SetKeyName(59, "Adv Activity Cross Country Skiing Template.png");
			this.mFolderImages.Images.SetKeyName(60, "Adv Activity Scenic Drive Template.png");
			this.mFolderImages.Images.SetKeyName(61, "Adv Activity Touring Template.png");
			this.mFolderImages.Images.SetKeyName(62, "WhatIsThis.png");
			this.mFolderImages.Images.SetKeyName(63, "GCloud Logged In.png");
			this.mFolderImages.Images.SetKeyName(64, "GCloud Logged Out.png");
			this.mFolderImages.Images.SetKeyName(65, "GCloud New Data.png");
			this.mFolderImages.Images.SetKeyName(66, "GCloud Logged Out New Data.png");
			this.mFolderImages.Images.SetKeyName(67, "TripPlanner.png");
			this.mFolderImages.Images.SetKeyName(68, "TripPlannerSelected.png");
			this.mFolderImages.Images.SetKeyName(69, "TripPlannerDay.png");
			this.mFolderImages.Images.SetKeyName(70, "TripPlannerDaySelected.png");
			this.mFolderImages.Images.SetKeyName(71, "TripPlannerHubDay.png");
			this.mFolderImages.Images.SetKeyName(72, "TripPlannerHubDaySelected.png");
			this.mFolderImages.Images.SetKeyName(73, "TripPlannerTravelDay.png");
			this.mFolderImages.Images.SetKeyName(74, "TripPlannerTravelDaySelected.png");
			this.mFolderImages.Images.SetKeyName(75, "Adv Activity ATV Template.png");
			this.mFolderImages.Images.SetKeyName(76, "Adv Activity Off Roading Template.png");
			this.mFolderImages.Images.SetKeyName(77, "Virb.png");
			this.mFolderImages.Images.SetKeyName(78, "Wearable.png");
			this.mSizeChangedTimer.Interval = 500;
			this.mSizeChangedTimer.Tick += new System.EventHandler(HandleSizeChangedTimerTick);
			this.mScrollTimer.Interval = 400;
			this.mScrollTimer.Tick += new System.EventHandler(HandleScrollTimerTick);
			this.mContextMenu.ImageList = this.mContextMenuImages;
			this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[3] { this.mAddListMenuStripItem, this.mAddADMListMenuStripItem, this.mAddListFolderMenuStripItem });
			this.mContextMenu.Name = "mContextMenu";
			this.mContextMenu.Size = new System.Drawing.Size(68, 70);
			this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(HandleMenuOpening);
			this.mContextMenuImages.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("mContextMenuImages.ImageStream");
			this.mContextMenuImages.TransparentColor = System.Drawing.Color.Transparent;
			this.mContextMenuImages.Images.SetKeyName(0, "AddFolder.png");
			this.mContextMenuImages.Images.SetKeyName(1, "NewList.png");
			this.mContextMenuImages.Images.SetKeyName(2, "NewAdmFile.png");
			this.mAddListMenuStripItem.Name = "mAddListMenuStripItem";
			this.mAddListMenuStripItem.Text = "Add List";
			this.mAddListMenuStripItem.Size = new System.Drawing.Size(67, 22);
			this.mAddListMenuStripItem.Click += new System.EventHandler(HandleAddListClicked);
			this.mAddADMListMenuStripItem.Name = "mAddADMListMenuStripItem";
			this.mAddADMListMenuStripItem.Text = "Add ADM List";
			this.mAddADMListMenuStripItem.Size = new System.Drawing.Size(67, 22);
			this.mAddADMListMenuStripItem.Click += new System.EventHandler(HandleAddListClicked);
			this.mAddListFolderMenuStripItem.Name = "mAddListFolderMenuStripItem";
			this.mAddListFolderMenuStripItem.Text = "Add List Folder";
			this.mAddListFolderMenuStripItem.Size = new System.Drawing.Size(67, 22);
			this.mAddListFolderMenuStripItem.Click += new System.EventHandler(HandleAddListFolderClicked);
			base.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.mFolderName });
			base.ContextMenuStrip = this.mContextMenu;
			base.FullRowSelect = true;
			base.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			base.HideSelection = false;
			base.LabelWrap = false;
			base.MultiSelect = false;
			base.OwnerDraw = true;
			base.ShowGroups = false;
			base.ShowItemToolTips = true;
			base.SmallImageList = this.mFolderImages;
			base.View = System.Windows.Forms.View.Details;
			this.mContextMenu.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The first matching type wins, so the order of these checks decides which overload
		/// handles a group matching several of them. Hidden groups and unlisted types get no row.
		/// </summary>
		private DisplayGroupSelectionListItem_t Create(DisplayGroup_t aGroup)
		{
			if (aGroup.IsHidden)
			{
				return null;
			}
			if (aGroup is ListTag_t)
			{
				return Create(aGroup as ListTag_t);
			}
			if (aGroup is ListFolderTag_t)
			{
				return Create(aGroup as ListFolderTag_t);
			}
			if (aGroup is Device_t)
			{
				return Create(aGroup as Device_t);
			}
			if (aGroup is Adventure_t)
			{
				return Create(aGroup as Adventure_t);
			}
			if (aGroup is GroupTag_t)
			{
				return Create(aGroup as GroupTag_t);
			}
			return null;
		}

		/// <summary>
		/// Recursion reaches the outermost ancestor that is missing from Items first. Collapsed
		/// ancestors are then expanded from the outside in. base.EnsureVisible runs only once the
		/// row has an index.
		/// </summary>
		private void EnsureVisible(FolderListItem_t aItem)
		{
			if (!Items.Contains(aItem) && aItem.Parent != null)
			{
				FolderListItem_t folderListItem_t = aItem.Parent as FolderListItem_t;
				EnsureVisible(folderListItem_t);
				if (folderListItem_t.CanCollapse && folderListItem_t.Collapsed)
				{
					BeginUpdate();
					folderListItem_t.Collapsed = false;
					EndUpdate();
				}
			}
			if (aItem.Index != -1)
			{
				base.EnsureVisible(aItem.Index);
			}
		}

		/// <summary>
		/// Makes Items match the list without clearing it. Example: Items [A,B,C] and wanted [A,C].
		/// Position 0 matches; at position 1, C is removed from index 2 and inserted at 1, giving
		/// [A,C,B]. The trailing B is then removed.
		/// </summary>
		private void ShowItems(List<FolderListItem_t> aListOfItems)
		{
			BeginUpdate();
			int num = 0;
			if (0 < aListOfItems.Count)
			{
				do
				{
					if (num >= Items.Count)
					{
						Items.Add(aListOfItems[num]);
					}
					else if (!ReferenceEquals(Items[num], aListOfItems[num]))
					{
						int num2 = Items.IndexOf(aListOfItems[num]);
						if (num2 != -1)
						{
							Items.RemoveAt(num2);
						}
						Items.Insert(num, aListOfItems[num]);
					}
					num++;
				}
				while (num < aListOfItems.Count);
			}
			if (num < Items.Count)
			{
				do
				{
					Items.RemoveAt(num);
				}
				while (num < Items.Count);
			}
			EndUpdate();
			Invalidate();
		}

		/// <summary>
		/// Walks from the end so RemoveAt never shifts rows that have not been checked yet.
		/// </summary>
		private void RemoveEmptyGroup()
		{
			int num = Items.Count - 1;
			if (num >= 0)
			{
				while (true)
				{
					DisplayGroup_t displayGroup_t = Items[num].Tag as DisplayGroup_t;
					if (displayGroup_t.IsGroup && displayGroup_t.Children.Count == 0)
					{
						mItemsDictionary.Remove(displayGroup_t.Id);
						Items.RemoveAt(num);
					}
					num--;
					if (num < 0)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sets the icon from the tag's type and from whether this row is mSelectedItem. Rows with
		/// other tag types keep their icon, and rows not in Items are skipped.
		/// </summary>
		private void ChangeItemSelectedState(ListViewItem aItem)
		{
			if (aItem.Index != -1)
			{
				Device_t val = aItem.Tag as Device_t;
				ListTag_t val2 = aItem.Tag as ListTag_t;
				ListFolderTag_t val3 = aItem.Tag as ListFolderTag_t;
				if (val != null)
				{
					byte arg = (byte)(object.ReferenceEquals(aItem, mSelectedItem) ? 1 : 0);
					aItem.ImageIndex = Module1.GetDeviceImageIndex(val, mFolderImages, arg != 0, false);
				}
				if (val2 != null)
				{
					byte arg2 = (byte)(object.ReferenceEquals(aItem, mSelectedItem) ? 1 : 0);
					aItem.ImageIndex = Module1.GetListImageIndex(val2, mFolderImages, arg2 != 0, false);
				}
				if (val3 != null)
				{
					byte arg3 = (byte)(object.ReferenceEquals(aItem, mSelectedItem) ? 1 : 0);
					aItem.ImageIndex = Module1.GetListImageIndex(val3, mFolderImages, arg3 != 0, false);
				}
			}
		}

		/// <summary>
		/// Besides the ignore list, MapDevice_t groups are never shown through Populate.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool ShouldDisplay(DisplayGroup_t aDisplayGroup)
		{
			if (mIgnoreList.Contains(aDisplayGroup))
			{
				return false;
			}
			int result;
			if (!(aDisplayGroup is MapDevice_t))
			{
				result = 1;
			}
			else
			{
				byte arg = 0;
				result = arg;
			}
			return (byte)result != 0;
		}

		private void HandleDisplayGroupCollapsedChanged(DisplayGroup_t aDisplayGroup)
		{
			RefreshList();
		}

		/// <summary>
		/// Stopping the timer makes it fire once per armed resize. The only column then takes the
		/// full client width.
		/// </summary>
		private void HandleSizeChangedTimerTick(object sender, EventArgs e)
		{
			mSizeChangedTimer.Stop();
			if (Columns.Count != 0)
			{
				Rectangle clientRectangle = ClientRectangle;
				Columns[0].Width = clientRectangle.Width;
				Invalidate();
			}
		}

		/// <summary>
		/// Fires once per start. It sends message 277 to this control's handle, with
		/// mScrollDirection as the first parameter.
		/// </summary>
		private unsafe void HandleScrollTimerTick(object sender, EventArgs e)
		{
			mScrollTimer.Stop();
			Module1.SendMessageW((WindowHandle*)Handle.ToPointer(), 277u, (uint)mScrollDirection, 0);
		}

		private void DisposeManagedResources()
		{
			mSizeChangedTimer.Stop();
			mScrollTimer.Stop();
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// The finally runs base.Dispose(true) even if stopping timers or disposing components
		/// throws. The return keeps the disposing path from also reaching base.Dispose(false).
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManagedResources();
					return;
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			base.Dispose(disposing: false);
		}

		/// <summary>
		/// A filtered device's row is removed at once, unless its progress control reports an
		/// error; then removal waits 6 seconds. Each delay uses its own timer, which carries the
		/// device in Tag.
		/// </summary>
		private void HandleDeviceProductFiltered(object sender, EventArgs e)
		{
			MapDevice_t obj = sender as MapDevice_t;
			if (obj != null && obj.ProductFiltered)
			{
				if (obj.ProgressControl != null && obj.ProgressControl.Error)
				{
					Timer timer = new Timer();
					timer.Interval = 6000;
					timer.Tag = obj;
					timer.Tick += new System.EventHandler(HandleDeviceFilteredTimerTick);
					timer.Start();
				}
				else
				{
					RemoveDisplayGroup(obj);
				}
			}
		}

		/// <summary>
		/// Stops and disposes the timer on its first tick, so each delayed removal runs once.
		/// </summary>
		private void HandleDeviceFilteredTimerTick(object sender, EventArgs e)
		{
			Timer obj = sender as Timer;
			if (obj != null)
			{
				obj.Stop();
				MapDevice_t obj2 = obj.Tag as MapDevice_t;
				if (obj2 != null)
				{
					RemoveDisplayGroup(obj2);
				}
				obj.Dispose();
			}
		}

		/// <summary>
		/// All three items are hidden first so visibility from an earlier opening does not carry
		/// over. A group that cannot take children passes the target to its parent. Under the
		/// collection group, a folder item is offered and a list item only when mShowAddList is
		/// set. Under the device manager group, it offers either an ADM list or a folder. Anything
		/// else cancels the menu.
		/// </summary>
		private void HandleMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mAddListMenuStripItem.Visible = false;
			mAddADMListMenuStripItem.Visible = false;
			mAddListFolderMenuStripItem.Visible = false;
			if (SelectedItems.Count == 0)
			{
				e.Cancel = true;
				return;
			}
			ListViewItem obj = mSelectedItem;
			if (obj == null)
			{
				e.Cancel = true;
				return;
			}
			if (!(obj is FolderListItem_t))
			{
				e.Cancel = true;
				return;
			}
			DisplayGroup_t displayGroup_t = (DisplayGroup_t)obj.Tag;
			if (!displayGroup_t.CanCreateChild && displayGroup_t.Parent != null)
			{
				displayGroup_t = displayGroup_t.Parent;
			}
			if (displayGroup_t.DescendsFrom(Module1.GetMyCollection().Group) && displayGroup_t.CanCreateChild)
			{
				if (mShowAddList)
				{
					mAddListMenuStripItem.Visible = true;
					mAddListMenuStripItem.Tag = displayGroup_t;
				}
				mAddListFolderMenuStripItem.Visible = true;
				mAddListFolderMenuStripItem.Tag = displayGroup_t;
			}
			else if (displayGroup_t.DescendsFrom(Module1.GetDeviceManager().Group) && displayGroup_t.CanCreateChild)
			{
				if (Module1.GetUserDataEditor().IsMarineAdmDeviceGroupTag(displayGroup_t))
				{
					mAddADMListMenuStripItem.Visible = true;
					mAddADMListMenuStripItem.Tag = displayGroup_t;
				}
				else
				{
					mAddListFolderMenuStripItem.Visible = true;
					mAddListFolderMenuStripItem.Tag = displayGroup_t;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Expands a collapsed target before raising AddList. The event's sender is the group
		/// stored in Tag, not the menu item.
		/// </summary>
		private void HandleAddListClicked(object sender, EventArgs e)
		{
			DisplayGroup_t displayGroup_t = (DisplayGroup_t)((ToolStripItem)sender).Tag;
			if (displayGroup_t.Collapsed)
			{
				Module1.GetDisplayGroupManager().ExpandDisplayGroup(displayGroup_t);
			}
			raise_AddList(displayGroup_t, EventArgs.Empty);
		}

		private void HandleAddListFolderClicked(object sender, EventArgs e)
		{
			DisplayGroup_t displayGroup_t = (DisplayGroup_t)((ToolStripItem)sender).Tag;
			if (displayGroup_t.Collapsed)
			{
				Module1.GetDisplayGroupManager().ExpandDisplayGroup(displayGroup_t);
			}
			raise_AddListFolder(displayGroup_t, EventArgs.Empty);
		}
	}
}
