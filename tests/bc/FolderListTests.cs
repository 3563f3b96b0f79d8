/*
 * Runs the main window as the program starts it and drives its folder list and data list directly:
 * each test runs inside LibraryListsTests.WithMainWindow, makes lists under the library group
 * (AllData), then raises mouse, key and drag handlers or menu clicks, reading private fields
 * through reflection where the controls keep them private. It checks the menus, the rename box,
 * the selection, the header and status bars, and the Lists.xml file in the program's data folder.
 * Every test shares the program's single selection and display group manager, so each list it
 * makes is removed in finally, often after the selection is reset, so that later tests start from
 * the library alone.
 */
extern alias bcapp;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The folder list's lists and its own menu (a right-click) in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class FolderListTests {
		/// <summary>
		/// The library (All Data) is selected first because the menu's items follow the selected
		/// group; the menu is shown before its texts are read so that whatever it does on opening
		/// has run, then closed so it does not stay open for later tests.
		/// </summary>
		[Fact]
		public void TheFolderListsMenuOnTheLibraryOffersANewListAndANewListFolder() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// Find searches all nested controls, and Single throws unless exactly one control
				// has that name.
				ContextMenuStrip vMenu = ((FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single()).ContextMenuStrip;
				vMenu.Show();
				string[] vItems = vMenu.Items.Cast<ToolStripItem>().Select(aItem => aItem.Text).ToArray();
				vMenu.Close();
				Assert.Contains("New List", vItems);
				Assert.Contains("New List Folder", vItems);
			});
		}

		/// <summary>
		/// A click that gives the list focus opens no rename box; a second click on the selected row
		/// opens it a double-click's time later where the group can be renamed (a list, not All Data),
		/// and a right click opens none.
		/// </summary>
		[Fact]
		public void ASecondClickOnTheSelectedRowRenamesItAndARightClickDoesNot() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderList_t vFolders = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// The list made here is removed in finally, so a failed assertion cannot leave a
				// "Walks" list behind for the next test.
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Walks");
				try {
					// For one group: find its row by the group kept in the row's Tag, select the
					// group, focus the list, then left, right and left clicks, asserting after
					// each of the first two that no TextBox child (the rename box) is open. It
					// returns the text of every box open after the last click: empty when none
					// opened.
					Func<DisplayGroup_t, string[]> vBoxes = aGroup => {
						int vRow = vFolders.Items.Cast<ListViewItem>().Single(aItem => aItem.Tag == aGroup).Index;
						bcapp::Module1.GetSelection().SelectDisplayGroup(aGroup.Id);
						vFolders.Focus();
						// ClickRow waits a double-click's time after each click, so the next left
						// click counts as a second click on the selected row, not as a
						// double-click.
						LibraryDataTests.ClickRow(vFolders, vRow, MouseButtons.Left);
						Assert.Empty(vFolders.Controls.OfType<TextBox>());
						LibraryDataTests.ClickRow(vFolders, vRow, MouseButtons.Right);
						Assert.Empty(vFolders.Controls.OfType<TextBox>());
						LibraryDataTests.ClickRow(vFolders, vRow, MouseButtons.Left);
						return vFolders.Controls.OfType<TextBox>().Select(aBox => aBox.Text).ToArray();
					};
					// All Data cannot be renamed, so its second click opens no box at all.
					Assert.Empty(vBoxes(bcapp::Module1.qvp().AllData));
					// The list's box opens holding the list's current name.
					Assert.Equal(new[] { "Walks" }, vBoxes(vList));
					// The window must still be shown after the clicks.
					Assert.True(aMainForm.Visible);
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		/// <summary>A box opened by a click on the row has its text selected; a later click in it places the caret.</summary>
		[Fact]
		public void ARenameBoxOpenedByAClickOnTheRowHasItsTextSelectedAndALaterClickInItPlacesTheCaret() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderList_t vFolders = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// The list is named "New List", so the check below expects that whole text
				// selected in the box.
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("New List");
				try {
					int vRow = vFolders.Items.Cast<ListViewItem>().Single(aItem => aItem.Tag == vList).Index;
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					// Focus goes to the data list first so that the folder list really gains focus
					// again; the first click then only gives it focus, and the second is the click
					// on the selected row that opens the box.
					aMainForm.Controls.Find("mFolderDataList", true).Single().Focus();
					vFolders.Focus();
					LibraryDataTests.ClickRow(vFolders, vRow, MouseButtons.Left);
					LibraryDataTests.ClickRow(vFolders, vRow, MouseButtons.Left);
					// Single also proves that exactly one rename box opened.
					TextBox vBox = vFolders.Controls.OfType<TextBox>().Single();
					Assert.Equal("New List", vBox.SelectedText);
					// The press and release are raised on the box itself through Control's
					// protected handlers, 12 pixels in from its left and halfway down.
					foreach (string vEvent in new[] { "OnMouseDown", "OnMouseUp" }) {
						typeof(Control).GetMethod(vEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 12, vBox.Height / 2, 0) });
					}
					// A selection length of zero means the click dropped the selection and only
					// placed the caret.
					Assert.Equal(0, vBox.SelectionLength);
				}
				finally {
					// The open rename box is closed before its list is removed.
					vFolders.CancelPendingEdits();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		/// <summary>
		/// File > New > New List, a name and Enter, then a click on the list's row (still selected)
		/// selects it and throws nothing, also where the pointer has left the row before the press is
		/// handled (Mono hands the press the pointer's place then) and the release comes meanwhile.
		/// </summary>
		[Fact]
		public void AClickOnTheRowOfAListJustNamedSelectsItAndThrowsNothing() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderList_t vFolders = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// Starting from the library, File > New offers New List.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// The File > New menu item is a private field of the main window, read through
				// reflection.
				ToolStripMenuItem vNew = (ToolStripMenuItem)typeof(MainForm_t).GetField("mFileNewMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm);
				// The drop-down is shown and hidden before the click so that its items are in the
				// state they get on opening.
				vNew.ShowDropDown();
				vNew.HideDropDown();
				// The New List item makes a list, selects it and opens its rename box in the
				// folder list.
				vNew.DropDownItems.Find("mFileNewListMenuItem", false).Single().PerformClick();
				TextBox vBox = vFolders.Controls.OfType<TextBox>().Single();
				// The list just made is the selected group, and is removed in finally.
				DisplayGroup_t vList = bcapp::Module1.GetSelection().SelectedDisplayGroup();
				try {
					vBox.Text = "Hike";
					// Enter arrives as a carriage-return key press on the box, which commits the
					// typed name.
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vBox, new object[] { new KeyPressEventArgs('\r') });
					Assert.Equal("Hike", vList.Name);

					// ListView's private item_control is the inner control that takes the press
					// and release on its rows, as ClickRow uses it too.
					Control vRows = (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vFolders);
					System.Drawing.Rectangle vRow = vFolders.Items.Cast<ListViewItem>().Single(aItem => aItem.Tag == vList).Bounds;
					// The press is 40 pixels in from the row's left edge and halfway down it.
					MouseEventArgs vPress = new MouseEventArgs(MouseButtons.Left, 1, vRow.X + 40, vRow.Y + vRow.Height / 2, 0);
					// The pointer is moved to the screen's corner, off the row, for the case where
					// the press is handled after the pointer has left it.
					Cursor.Position = new System.Drawing.Point(0, 0);
					// BeginInvoke only queues the release; it runs when messages are next pumped,
					// after the press below has been handled.
					vRows.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vRows, new object[] { vPress })));
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vRows, new object[] { vPress });
					// DoEvents runs the queued release.
					Application.DoEvents();
					// The row is the one selected in the folder list, the program's selection
					// agrees, and no rename box opened for it.
					Assert.Same(vList, vFolders.SelectedItems.Cast<ListViewItem>().Single().Tag);
					Assert.Same(vList, bcapp::Module1.GetSelection().SelectedDisplayGroup());
					Assert.Empty(vFolders.Controls.OfType<TextBox>());
				}
				finally {
					vFolders.CancelPendingEdits();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		[Fact]
		public void TheLibrarysListsAndTheirItemsAreWrittenToTheDataFolderWhenTheyChange() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// A Guid in "N" form (32 hex digits, no hyphens) makes the name unique, so an
				// entry left in Lists.xml by another run cannot match.
				string vName = "Kept " + Guid.NewGuid().ToString("N");
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild(vName);
				// The file is loaded afresh on each call; the result is the List element with this
				// name, or null when there is none, and SingleOrDefault throws if two carry it.
				Func<XElement> vKept = () => XDocument.Load(Path.Combine(bcapp::Module1.GetAppDataPath(), "Lists.xml")).Root.Elements("List").SingleOrDefault(aList => (string)aList.Attribute("Name") == vName);
				try {
					// With the list selected, CreateWaypointAtPosition puts the new waypoint in
					// it.
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					// The position is one long of zero, passed by its address as a Position_t
					// pointer.
					long vPosition = 0;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					// The waypoint's name is read from the list's own store: its Waypoints table
					// must hold exactly one key, the waypoint just made.
					string vWaypoint = bcapp::Module1.UserItemName((void*)bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(((ListTag_t)vList).DataStore)).Keys.Single());
					// The file already holds the list with that one item, with no save asked for.
					Assert.Equal(new[] { vWaypoint }, vKept().Elements("Item").Select(aItem => (string)aItem.Attribute("Name")));
				}
				finally {
					// The selection is cleared before the list it points into is removed.
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
				// Once removed, the list is gone from the file as well.
				Assert.Null(vKept());
			});
		}

		[Fact]
		public void FileNewOffersANewListAndListFolderOnTheLibraryButNotInAList() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vNew = (ToolStripMenuItem)typeof(MainForm_t).GetField("mFileNewMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm);
				// Showing and hiding the drop-down first brings the items up to date with the
				// selected group.
				Func<string[]> vOffered = () => {
					vNew.ShowDropDown();
					vNew.HideDropDown();
					return vNew.DropDownItems.Cast<ToolStripItem>().Where(aItem => aItem.Enabled && aItem.Text != string.Empty).Select(aItem => aItem.Name).ToArray();
				};
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				DisplayGroup_t vList = vLibrary.CreateChild("Walks");
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vLibrary.Id);
					// Assert.Subset takes the offered set as the superset: the three names must
					// all be offered, and others may be too.
					Assert.Subset(new System.Collections.Generic.HashSet<string>(vOffered()), new System.Collections.Generic.HashSet<string> { "mFileNewListMenuItem", "mFileNewListFolderMenuItem", "mFileNewWaypointMenuItem" });
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					// With a list selected, New List is not offered, but New Waypoint still is.
					Assert.DoesNotContain("mFileNewListMenuItem", vOffered());
					Assert.Contains("mFileNewWaypointMenuItem", vOffered());
				}
				finally {
					// The library is selected again before the list is removed, so the selection
					// never points at a removed group.
					bcapp::Module1.GetSelection().SelectDisplayGroup(vLibrary.Id);
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		[Fact]
		public void TheHeaderBarNamesTheSelectedListAndTheStatusBarCountsTheSelectedRows() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Walks");
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					// The header panel over the data list has a label named mLabel, which shows
					// the selected list's name.
					Assert.Equal("Walks", aMainForm.Controls.Find("mFolderDataListHeaderPanel", true).Single().Controls.Find("mLabel", true).Single().Text);
					long vPosition = 0;
					// Two waypoints are made at the same position in the selected list, so the
					// data list has at least rows 0 and 1.
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					FolderDataList_t vRows = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
					// The data list's selection is cleared and rows 0 and 1 added, which the
					// status bar counts as two.
					vRows.SelectedIndices.Clear();
					vRows.SelectedIndices.Add(0);
					vRows.SelectedIndices.Add(1);
					Assert.Equal("2 selected", StatusText(aMainForm, "mSelectionLabel"));
				}
				finally {
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		/// <summary>
		/// Reads a label on the main window's status strip; the Items string indexer finds the item
		/// by its Name, and gives null when there is none.
		/// </summary>
		private static string StatusText(MainForm_t aMainForm, string aLabel) {
			return ((StatusStrip)aMainForm.Controls.Find("mStatusStrip", true).Single()).Items[aLabel].Text;
		}

		/// <summary>A route selected in the data list: the status bar counts it and shows its name and length.</summary>
		[Fact]
		public void ASelectedRouteShowsTheCountWithItsNameAndLengthInTheStatusBar() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The library is shown so that the new route appears in the data list.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				FolderDataList_t vRows = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				// The route is put straight into the library's store with two points; 1L << 32 <<
				// 20 equals 1L << 52, so the points differ in the long's upper bits.
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Creek", new long[] { 0L, 1L << 32 << 20 });
				try {
					vRows.SelectedIndices.Clear();
					// The row index is the one whose cached key is the route's name; Single throws
					// unless exactly one row has it.
					vRows.SelectedIndices.Add(Enumerable.Range(0, vRows.DataCache.Count).Single(aIndex => vRows.DataCache.CurrentCache.Keys[aIndex].Key == bcapp::Module1.UserItemName(vId)));
					Assert.Equal("1 selected", StatusText(aMainForm, "mSelectionLabel"));
					// The status label holds the route's name, two spaces and its length as
					// FormatDistance writes it; Contains allows other text around them.
					Assert.Contains(bcapp::Module1.UserItemName(vId) + "  " + bcapp::Module1.FormatDistance(RouteTag_t.Route(vId).Length), StatusText(aMainForm, "mStatusLabel"));
				}
				finally {
					bcapp::Module1.GetSelection().Clear();
					// The route is erased from the library's store by its id cast to IntPtr.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
				}
			});
		}

		/// <summary>
		/// Library items pasted into a list, or dragged there from the data list, are in the list
		/// and still once in the library; removed from the list together, the library keeps them.
		/// </summary>
		[Fact]
		public void LibraryItemsPastedOrDroppedIntoAListAreInItAndOnceInTheLibrary() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				DisplayGroup_t vAllData = bcapp::Module1.qvp().AllData;
				DisplayGroup_t vList = ((ListTag_t)vAllData).CreateChild("Gathered");
				// The keys of a group's Waypoints table in its own database: the items the group
				// holds.
				Func<DisplayGroup_t, System.Collections.Generic.ICollection<IntPtr>> vItems = aGroup => bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(aGroup.DataStore)).Keys;
				long vPosition = 0;
				// Both waypoints go straight into the library's store at the same position.
				IntPtr[] vIds = { (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Ash", (bcapp::geo.Position_t*)&vPosition), (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Elm", (bcapp::geo.Position_t*)&vPosition) };
				// The library's count after they are added; pasting or dropping into the list must
				// not change it.
				int vInLibrary = vItems(vAllData).Count;
				FolderDataList_t vRows = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				// Shows the library unfiltered (eAll) and selects exactly the rows keyed Ash and
				// Elm among its VirtualListSize rows.
				Action vSelectBoth = () => {
					vSelection.SelectDisplayGroup(vAllData.Id);
					vRows.DataCache.CurrentFilter = DataFilterType_t.eAll;
					vRows.SelectedIndices.Clear();
					foreach (int vIndex in Enumerable.Range(0, vRows.VirtualListSize).Where(aIndex => new[] { "Ash", "Elm" }.Contains(vRows.DataCache.CurrentCache.Keys[aIndex].Key)))
						vRows.SelectedIndices.Add(vIndex);
				};
				try {
					vSelectBoth();
					// Copy returns true when it copied something.
					Assert.True(bcapp::Module1.GetUserDataEditor().Copy());
					vSelection.SelectDisplayGroup(vList.Id);
					// Pasting with the list selected puts the copied items into the list.
					bcapp::Module1.GetUserDataEditor().Paste();
					// The ids are compared sorted as numbers, so the list holds the same two items
					// as the library, not new copies.
					Assert.True(vItems(vList).OrderBy(aId => (long)aId).SequenceEqual(vIds.OrderBy(aId => (long)aId)));
					// The library still holds each item once.
					Assert.Equal(vInLibrary, vItems(vAllData).Count);

					// The data list now shows the list, whose two rows are the pasted items; both
					// are selected together.
					vRows.SelectedIndices.Add(0);
					vRows.SelectedIndices.Add(1);
					// RemoveSelectedData returns true when it removed something; the list is then
					// empty.
					Assert.True(bcapp::Module1.GetUserDataEditor().RemoveSelectedData());
					Assert.Empty(vItems(vList));

					// The library is shown again with Ash and Elm selected, as a drag from the
					// data list would start.
					vSelectBoth();
					FolderList_t vFolders = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
					// The drop lands 5 pixels into the list's row, halfway down, converted to
					// screen coordinates because DragEventArgs carries screen points.
					System.Drawing.Rectangle vTarget = vFolders.Items.Cast<ListViewItem>().Single(aItem => aItem.Tag == vList).Bounds;
					System.Drawing.Point vAt = vFolders.PointToScreen(new System.Drawing.Point(vTarget.X + 5, vTarget.Y + vTarget.Height / 2));
					// The payload names All Data as its source with an empty key list; the test
					// expects the two rows selected just before to arrive.
					DragEventArgs vDrop = new DragEventArgs(new DataObject(new DisplayGroupDataDragDrop_t(vAllData.Id, new System.Collections.Generic.List<UserDataKey_t>())), 0, vAt.X, vAt.Y, DragDropEffects.All, DragDropEffects.Link);
					// OnDragDrop is protected, so it is invoked through reflection on the folder
					// list.
					typeof(FolderList_t).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vFolders, new object[] { vDrop });
					Assert.True(vItems(vList).OrderBy(aId => (long)aId).SequenceEqual(vIds.OrderBy(aId => (long)aId)));
					Assert.Equal(vInLibrary, vItems(vAllData).Count);
				}
				finally {
					vSelection.Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
					// The list is removed first, then both waypoints are erased from the library's
					// store.
					foreach (IntPtr vId in vIds)
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
				}
			});
		}
	}
}
