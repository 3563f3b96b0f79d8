/*
 * Drives the main window's data list through its own menus, context menu and properties windows,
 * and reaches its protected drag-drop handler by reflection. The tests check the rows, columns and
 * commands the list gives waypoints, routes, tracks and photos. Each test runs inside
 * LibraryListsTests.WithMainWindow, selects a display group through the shared selection and sets
 * the list cache's filter before it inserts items into the shared data store. Items are inserted
 * through Module1 and erased by table name at the end, so later tests in the AppLifeCycle
 * collection find the store as it was. SortBy and Cell are shared helpers, and DeviceTests also
 * uses Cell.
 */
extern alias bcapp;
using System;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The data list's rows and the commands on them, in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class DataListTests {
		/// <summary>
		/// Clicks View, then Sort By, then the item titled aColumn, as a user would. The parent
		/// menu is found as the top-level item holding mSortByMenuItem, and each drop-down is shown
		/// before its child is clicked. Single throws if no item or more than one carries that
		/// title.
		/// </summary>
		private static void SortBy(MainForm_t aMainForm, string aColumn) {
			ToolStripMenuItem vView = ((MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single()).Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.DropDownItems.Find("mSortByMenuItem", false).Length > 0);
			vView.ShowDropDown();
			ToolStripMenuItem vSortBy = (ToolStripMenuItem)vView.DropDownItems.Find("mSortByMenuItem", false).Single();
			vSortBy.ShowDropDown();
			vSortBy.DropDownItems.OfType<ToolStripMenuItem>().Single(aItem => aItem.Text == aColumn).PerformClick();
			// Hides the View drop-down again so the menu is closed for the next step.
			vView.HideDropDown();
		}

		/// <summary>Sort By Elevation orders the waypoints by the elevation their column shows (900 before 1000), Name by name.</summary>
		[Fact]
		public void SortByAColumnOrdersTheRowsByItsValueAndTheNameColumnByName() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				// All Data is selected so the list covers the whole library, and the filter then
				// narrows the rows to waypoints.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eWaypoint;
				// All three waypoints share this one zero position, so only their names and
				// altitudes differ.
				long vPosition = 0;
				var vIds = new System.Collections.Generic.List<System.IntPtr>();
				foreach (double vHeight in new[] { 1000.0, 900.0, 1200.0 }) {
					// The long's address is passed as the Position_t pointer, so the position is
					// read from that long.
					bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Sort " + vHeight, (bcapp::geo.Position_t*)&vPosition);
					WaypointTag_t.Waypoint(vId).Altitude = vHeight;
					vIds.Add((System.IntPtr)vId);
				}
				// The names are read back from the store, because the row keys the list shows are
				// these names.
				string[] vNames = vIds.Select(aId => bcapp::Module1.UserItemName((void*)aId)).ToArray();
				// vListed returns only this test's rows, in the cache's current order, so other
				// library items cannot disturb the check. aText picks what each row contributes,
				// either a column's text or its key.
				Func<Func<FolderDataListCache_t.KeyTag_t, string>, string[]> vListed = aText => Enumerable.Range(0, vList.DataCache.Count).Select(aIndex => vList.DataCache.CurrentCache.Keys[aIndex]).Where(aKey => vNames.Contains(aKey.Key)).Select(aText).ToArray();

				SortBy(aMainForm, "Elevation");
				// The waypoints were inserted at 1000, 900 and 1200, so sorting by Elevation must
				// give 900, 1000 and 1200, each in the program's elevation format.
				Assert.Equal(new[] { bcapp::Module1.FormatElevation(900), bcapp::Module1.FormatElevation(1000), bcapp::Module1.FormatElevation(1200) }, vListed(aKey => aKey.ColumnText(DataColumnType_t.eElevation)));
				SortBy(aMainForm, "Name");
				// Sorted by name, "Sort 1000" comes before "Sort 1200" ('0' before '2'), and both
				// come before "Sort 900" ('1' before '9'). That gives the insertion indexes 0, 2
				// and 1.
				Assert.Equal(new[] { vNames[0], vNames[2], vNames[1] }, vListed(aKey => aKey.Key));
				// Each waypoint is erased from the Waypoints table by its id, so later tests start
				// without it.
				foreach (System.IntPtr vId in vIds)
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
			});
		}

		/// <summary>The cell the data list shows for the named item in the column of that title.</summary>
		internal static string Cell(FolderDataList_t aList, string aName, string aColumn) {
			// The column is found by its header text, and its Tag holds the DataColumnType_t that
			// ColumnText formats. Single throws if the title or the item name is missing or
			// appears twice, so the test fails instead of reading the wrong cell.
			ColumnHeader vColumn = aList.Columns.Cast<ColumnHeader>().Single(aHeader => aHeader.Text == aColumn);
			return Enumerable.Range(0, aList.DataCache.Count).Select(aIndex => aList.DataCache.CurrentCache.Keys[aIndex]).Single(aKey => aKey.Key == aName).ColumnText((DataColumnType_t)vColumn.Tag);
		}

		[Fact]
		public void AllDatasTypeColumnNamesEachItemsKind() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// The eAll filter lets a single list hold waypoints, routes and tracks at once.
				vList.DataCache.CurrentFilter = DataFilterType_t.eAll;
				long vPosition = 0;
				// One item of each kind is created with a distinct name, and the route and track
				// each get two points.
				System.IntPtr[] vIds = { (System.IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Kind W", (bcapp::geo.Position_t*)&vPosition), (System.IntPtr)bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Kind R", new long[] { 0L, 1L }), (System.IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Kind T", new long[] { 0L, 1L }) };
				// Each item's stored name is read back, and its Type cell must name its kind, in
				// insertion order.
				Assert.Equal(new[] { "Waypoint", "Route", "Track" }, vIds.Select(aId => Cell(vList, bcapp::Module1.UserItemName((void*)aId), "Type")));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vIds[0]);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vIds[1]);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vIds[2]);
			});
		}

		[Fact]
		public void ATracksStartTimeColumnShowsItsFirstPointsTime() {
			// A unique temporary file name keeps repeated runs from colliding.
			string vFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".gpx");
			// A one-track GPX file with two timed points. The first point's time is the one the
			// Start Time cell must show.
			System.IO.File.WriteAllText(vFile, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><name>Dawn</name><trkseg>"
				+ "<trkpt lat=\"47.6\" lon=\"-122.3\"><time>2026-06-01T08:00:00Z</time></trkpt><trkpt lat=\"47.7\" lon=\"-122.4\"><time>2026-06-01T08:10:00Z</time></trkpt></trkseg></trk></gpx>");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eTrack;
				// The Tracks keys taken before the merge let the new track be found as the one key
				// added, whatever name the merge gives it.
				var vBefore = bcapp::Module1.UserTable("Tracks", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.ToArray();
				bcapp::Module1.MergeDatabase(bcapp::Module1.GetDataStore(), bcapp::Module1.ReadGpxDatabase(vFile));
				System.IntPtr vId = bcapp::Module1.UserTable("Tracks", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.Except(vBefore).Single();
				// The expected text is the first point's UTC time converted to local time and
				// formatted in the current culture, so the check holds in any time zone or
				// culture.
				Assert.Equal(new System.DateTime(2026, 6, 1, 8, 0, 0, System.DateTimeKind.Utc).ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture), Cell(vList, bcapp::Module1.UserItemName((void*)vId), "Start Time"));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vId);
			});
			// The GPX file is deleted once the window has closed.
			System.IO.File.Delete(vFile);
		}

		/// <summary>The Routes list's Course column shows a route's course from its first point to its last as its properties show it,
		/// whose figures sit inside their groups, below each group's caption.</summary>
		[Fact]
		public void TheRoutesListsCourseColumnShowsTheCourseThePropertiesShow() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryDataTests.LibraryList(aMainForm, DataFilterType_t.eRoute);
				// The route's two points differ only in the bits this shift sets, and the test
				// expects a course of 90 degrees from the first point to the last.
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Eastward", new long[] { 0L, 1L << 32 << 20 });
				try {
					// The properties window is opened from the list row, and its
					// RoutePropertiesTab_t panel holds the course box and both groups.
					Control vWindow = LibraryDataTests.OpenProperties(vList, "Eastward").Controls.Find("RoutePropertiesTab_t", true).Single();
					// The list cell and the properties box must show the same course text.
					Assert.Equal(new[] { "90\u00b0", "90\u00b0" }, new[] { Cell(vList, "Eastward", "Course"), vWindow.Controls.Find("mCourse", true).Single().Text });
					foreach (GroupBox vGroup in new[] { "mSummaryGroupBox", "mElevationGroupBox" }.Select(aName => vWindow.Controls.Find(aName, true).Single())) {
						// Each group is expected to hold exactly one child, the panel with its
						// figures.
						Control vFigures = vGroup.Controls.Cast<Control>().Single();
						// A top at or below DisplayRectangle.Top keeps the figures clear of the
						// caption, and the bottom and right edges must fit within the group's own
						// size. The message names the group and its bounds when the check fails.
						Assert.True(vFigures.Top >= vGroup.DisplayRectangle.Top && vFigures.Bottom <= vGroup.Height && vFigures.Right <= vGroup.Width, vGroup.Name + " " + vFigures.Bounds);
					}
				}
				finally {
					// Page display is resumed after the properties window closes. The same pair
					// follows every properties window in these tests.
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (System.IntPtr)vId);
				}
			});
		}

		/// <summary>A waypoint with no elevation, depth, proximity or temperature shows them empty (its properties' empty boxes are valid); a depth given is kept and shown.</summary>
		[Fact]
		public void UnknownDepthProximityAndTemperatureShowEmpty() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eWaypoint;
				long vPosition = 0;
				// The new waypoint is given no elevation, depth, proximity or temperature, so each
				// of those cells must be empty text.
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Dry", (bcapp::geo.Position_t*)&vPosition);
				string vName = bcapp::Module1.UserItemName(vId);
				Assert.Equal(new[] { "", "", "", "" }, new[] { "Elevation", "Depth", "Proximity", "Temperature" }.Select(aColumn => Cell(vList, vName, aColumn)));
				// Its properties' empty boxes are taken as they read (the window can be closed from them).
				Form vWindow = LibraryDataTests.OpenProperties(vList, vName);
				// The empty depth box is focused as the active control. ValidateChildren returning
				// true means none of the empty boxes was refused.
				vWindow.Controls.Find("mDepth", true).Single().Focus();
				Assert.True(vWindow.ValidateChildren());
				LibraryDataTests.ClosePropertiesWindow();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
				// A depth set directly on the waypoint's tag must then appear in its cell in the
				// program's depth format.
				WaypointTag_t.Waypoint(vId).Depth = 5.0;
				Assert.Equal(bcapp::Module1.FormatDepth(5.0), Cell(vList, vName, "Depth"));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (System.IntPtr)vId);
			});
		}

		/// <summary>The data list's menu parts its groups of commands by one separator each, none first or last.</summary>
		[Fact]
		public void TheDataListsMenuPartsItsGroupsWithSeparators() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				Selection_t vSelection = bcapp::Module1.GetSelection();
				vSelection.SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				long vPosition = 0;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Parted", (bcapp::geo.Position_t*)&vPosition);
				try {
					// With a waypoint selected, the context menu holds the commands that apply to
					// an item.
					vSelection.Set(WaypointTag_t.Waypoint(vId));
					// The menu is shown so its items are laid out for the selection, and it is
					// closed again before the assertions.
					vList.ContextMenuStrip.Show();
					// One flag per menu item, true where the item is a separator.
					bool[] vSeparators = vList.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(aItem => aItem is ToolStripSeparator).ToArray();
					vList.ContextMenuStrip.Close();
					// At least two separators means at least three groups of commands.
					Assert.True(vSeparators.Count(aSeparator => aSeparator) >= 2);
					Assert.False(vSeparators.First() || vSeparators.Last());
					// Zipping each flag with its successor finds two separators in a row. For
					// example, [F,T,T,F] gives [F,T,F], which contains true and fails.
					Assert.DoesNotContain(true, vSeparators.Zip(vSeparators.Skip(1), (aOne, aNext) => aOne && aNext));
				}
				finally {
					// The selection is cleared before the erase, so no erased item stays selected.
					vSelection.Clear();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (System.IntPtr)vId);
				}
			});
		}

		[Fact]
		public void EditSelectAllIsOfferedOnlyWhileTheShownListHoldsData() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The Edit menu is matched either by its name or by holding the Select All item.
				ToolStripMenuItem vEdit = ((MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single()).Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.Name == "mEditMenu" || aMenu.DropDownItems.Find("mEditSelectAllMenuItem", false).Length > 0);
				// The drop-down is opened and closed before Enabled is read, so the state is the
				// one a user would see.
				Func<bool> vSelectAllEnabled = () => {
					vEdit.ShowDropDown();
					vEdit.HideDropDown();
					return vEdit.DropDownItems.Find("mEditSelectAllMenuItem", false).Single().Enabled;
				};
				Selection_t vSelection = bcapp::Module1.GetSelection();
				// A new, empty child list of All Data. With it selected, Select All must be
				// disabled.
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Walks");
				long vPosition = 99L;
				try {
					vSelection.SelectDisplayGroup(vList.Id);
					Assert.False(vSelectAllEnabled());
					// A waypoint created while the list is selected goes into that list, after
					// which Select All must be enabled.
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					Assert.True(vSelectAllEnabled());
				}
				finally {
					vSelection.Clear();
					// The list is removed in every case, so later tests find no Walks group.
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		/// <summary>The Back and Next buttons of a photo's properties step to the neighbouring photo in the data list's order, the window following.</summary>
		[Fact]
		public void SelectNextAndPreviousStepInTheDataListsOrder() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				Selection_t vSelection = bcapp::Module1.GetSelection();
				vSelection.SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eAll;
				long vPosition = 0;
				// Photo waypoints are created in the order B, A, C, so the list's name order
				// differs from the creation order.
				foreach (string vName in new[] { "Step B", "Step A", "Step C" })
					bcapp::Module1.CreatePhotoWaypointAtPosition((bcapp::geo.Position_t*)&vPosition, System.IO.Path.Combine(System.IO.Path.GetTempPath(), vName + ".jpg"));
				// The selection must hold exactly one waypoint, and its name is what the window
				// should follow.
				Func<string> vSelected = () => ((WaypointTag_t)vSelection.SelectedTags().Single()).Name;
				try {
					// Sorting by Name gives A, B, C, the order in which Back and Next step.
					SortBy(aMainForm, "Name");
					Form vWindow = LibraryDataTests.OpenProperties(vList, "Step A");
					Action<string> vPress = aButton => ((Button)vWindow.Controls.Find(aButton, true).Single()).PerformClick();
					vPress("mNextButton");
					// Next from A must select B and retitle the same window to B.
					Assert.Equal(new[] { "Step B", "Step B" }, new[] { vSelected(), vWindow.Text });
					vPress("mNextButton");
					Assert.Equal("Step C", vSelected());
					vPress("mBackButton");
					// From C, two Back presses must return both the selection and the window to A.
					vPress("mBackButton");
					Assert.Equal(new[] { "Step A", "Step A" }, new[] { vSelected(), vWindow.Text });
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					vSelection.Clear();
				}
			});
		}

		/// <summary>A waypoint dropped on a route's row becomes its last stop; a route dropped on a track's row adds its points with their times and elevations.</summary>
		[Fact]
		public void RowsDroppedOnARoutesOrATracksRowAddTheirPointsAtItsEnd() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eAll;
				// This position differs from the route's and the track's points, so where it lands
				// in their point lists can be seen.
				long vPosition = 5L << 20;
				bcapp::gdb.WaypointId_t* vWaypoint = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Drop W", (bcapp::geo.Position_t*)&vPosition);
				// The altitude 250 must travel with the waypoint into the route's elevations.
				WaypointTag_t.Waypoint(vWaypoint).Altitude = 250;
				bcapp::gdb.RouteId_t* vRoute = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Drop R", new long[] { 0L, 1L });
				bcapp::gdb.TrackId_t* vTrack = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Drop T", new long[] { 2L });
				// Builds a drag carrying one key from All Data and drops it on the target's row by
				// calling the list's protected OnDragDrop, which a real drop would reach.
				Action<string, UserDataKey_t> vDrop = (aTarget, aKey) => {
					int vIndex = Enumerable.Range(0, vList.DataCache.Count).Single(aIndex => vList.DataCache.CurrentCache.Keys[aIndex].Key == aTarget);
					// The row is scrolled into view so that its rectangle, and the point 20 right
					// and 2 down from its corner, lie over it.
					vList.EnsureVisible(vIndex);
					// DragEventArgs takes screen coordinates, hence PointToScreen.
					System.Drawing.Point vAt = vList.PointToScreen(vList.GetItemRect(vIndex).Location + new System.Drawing.Size(20, 2));
					// All effects are allowed, and Link is the effect passed in.
					DragEventArgs vArgs = new DragEventArgs(new DataObject(new DisplayGroupDataDragDrop_t(bcapp::Module1.qvp().AllData.Id, new System.Collections.Generic.List<UserDataKey_t> { aKey })), 0, vAt.X, vAt.Y, DragDropEffects.All, DragDropEffects.Link);
					typeof(FolderDataList_t).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vList, new object[] { vArgs });
				};
				try {
					vDrop("Drop R", new UserDataKey_t("Drop W", UserDataKey_t.Type_t.eWaypoint));
					// The route's points 0 and 1 stay first, and the waypoint's position is
					// appended after them.
					Assert.Equal(new[] { 0L, 1L, vPosition }, bcapp::Module1.UserItemOf(vRoute).Points);
					// Only the appended stop carries an elevation, the waypoint's 250.
					Assert.Equal(new double?[] { null, null, 250 }, bcapp::Module1.UserItemOf(vRoute).Elevations);
					// The appended stop keeps the waypoint's name, while the route's own points
					// have none.
					Assert.Equal(new[] { null, null, "Drop W" }, bcapp::Module1.UserItemOf(vRoute).PointNames);
					vDrop("Drop T", new UserDataKey_t("Drop R", UserDataKey_t.Type_t.eRoute));
					// The route now ends in the waypoint, so dropping it appends all three of its
					// points after the track's single point 2.
					Assert.Equal(new[] { 2L, 0L, 1L, vPosition }, bcapp::Module1.UserItemOf(vTrack).Points);
					// The name travels with the point, at index 3.
					Assert.Equal("Drop W", bcapp::Module1.UserItemOf(vTrack).PointNames[3]);
				}
				finally {
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (System.IntPtr)vRoute);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (System.IntPtr)vTrack);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (System.IntPtr)vWaypoint);
				}
			});
		}

		[Fact]
		public void EditRemoveTakesTheSelectedItemOutOfItsListOnlyAndTheLibraryKeepsIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				// A child list of All Data, whose own store is checked apart from the library's.
				ListTag_t vList = (ListTag_t)((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Walks");
				long vPosition = 0;
				try {
					vSelection.SelectDisplayGroup(vList.Id);
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					// The waypoint just created with the list selected is the only one in the
					// list's store.
					System.IntPtr vId = bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vList.DataStore)).Keys.Single();
					// Edit Remove's click handler is invoked by reflection while the list and the
					// new waypoint are selected.
					typeof(MainForm_t).GetMethod("HandleEditRemoveClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aMainForm, new object[] { null, EventArgs.Empty });
					Assert.Empty(bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vList.DataStore)));
					// The library store still holds the same id, so Remove took the waypoint out
					// of the list only.
					Assert.Contains(vId, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys);
				}
				finally {
					vSelection.Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}
	}
}
