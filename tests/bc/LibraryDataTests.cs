/*
 * Drives the library's data list and the properties window through the main window as the program
 * starts it. Each test puts waypoints, routes or tracks straight into the library's store, finds
 * their rows by name, opens their properties with Enter through OpenProperties, edits fields or
 * calls handlers through reflection, and checks both the shown texts and the kept items through
 * Module1. LibraryList resets the shown group and filter, Listed reads the row keys in order,
 * ClickRow and Raise deliver mouse and key events, and ClosePropertiesWindow ends the window. That
 * window belongs to a page manager that outlives each main window, so every test that opens it
 * closes it in finally before erasing what it made from the shared library.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The library's user data in the main window as the program starts it: items made, kept per
	/// list, listed, renamed and deleted, each change told to the data list and the list's group.
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class LibraryDataTests {
		/// <summary>
		/// Finds the data list anywhere in the main window; Single throws unless exactly one
		/// control has that name.
		/// </summary>
		private static FolderDataList_t DataList(MainForm_t aMainForm) {
			return (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
		}

		/// <summary>The data list showing all of the library's data (other tests may leave another group or filter).</summary>
		internal static FolderDataList_t LibraryList(MainForm_t aMainForm, DataFilterType_t aFilter = DataFilterType_t.eAll) {
			// Another group is selected first so that selecting the library is always a change of
			// group, even when it was already selected.
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().Group.Id);
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
			DataList(aMainForm).DataCache.CurrentFilter = aFilter;
			return DataList(aMainForm);
		}

		/// <summary>
		/// The row keys in list order, indexes 0 to Count - 1 of the current cache; tests take
		/// Except against an earlier call to get only their own rows, in list order with repeats
		/// dropped.
		/// </summary>
		private static string[] Listed(FolderDataList_t aList) {
			return Enumerable.Range(0, aList.DataCache.Count).Select(aIndex => aList.DataCache.CurrentCache.Keys[aIndex].Key).ToArray();
		}

		[Fact]
		public void AWaypointMadeInAListIsListedKeptInTheLibraryRenamedAndDeletedEverywhere() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				DisplayGroup_t vList = vLibrary.CreateChild("Hikes");
				// Records, in order, each insert and erase that the list's database reports, with
				// the item's name at that moment.
				List<string> vHeard = new List<string>();
				vList.DatabaseEvents.WaypointInsert += (aId, aWaypoint) => vHeard.Add("insert " + bcapp::Module1.UserItemName(aId));
				vList.DatabaseEvents.WaypointErase += aId => vHeard.Add("erase " + bcapp::Module1.UserItemName(aId));
				try {
					Assert.True(vLibrary.IsReady && vList.IsReady);
					// The library's rows before, so later checks see only this test's waypoints.
					string[] vLibraryBefore = Listed(LibraryList(aMainForm));
					vSelection.SelectDisplayGroup(vList.Id);
					// A position of one long, read back bit for bit through the tag below.
					long vPosition = (45L << 32) | 7L;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					// The data list now shows the selected list, which holds just the two new
					// waypoints.
					string[] vNames = Listed(DataList(aMainForm));
					Assert.Equal(2, vNames.Length);
					// Making a waypoint leaves exactly one item selected.
					Assert.Equal(1u, vSelection.size());

					// The tag gives back what was kept; a new name re-keys the waypoint everywhere.
					WaypointTag_t vTag = WaypointTag_t.Waypoint(vNames[1]);
					// The tag's native position points at the kept long, which still has the value
					// passed in.
					Assert.Equal(vPosition, *(long*)vTag.Position.NativePosition);
					vTag.Name = "Summit";
					// The rename shows in the list at once, in the row of the second waypoint.
					Assert.Equal(new[] { vNames[0], "Summit" }, Listed(DataList(aMainForm)));
					vSelection.SelectDisplayGroup(vLibrary.Id);
					// The library shows the same two waypoints, the second already under its new
					// name.
					Assert.Equal(new[] { vNames[0], "Summit" }, Listed(DataList(aMainForm)).Except(vLibraryBefore));

					// Deleted from the library, it leaves the list too.
					vSelection.Set(vTag);
					// The tag is made the selection and deleted through the selection's own store
					// and display database.
					bcapp::Module1.DeleteSelectedData(vSelection.DataStore(), vSelection.DisplayDatabase());
					Assert.Equal(new[] { vNames[0] }, Listed(DataList(aMainForm)).Except(vLibraryBefore));
					// The list heard both inserts under their first names and the erase under the
					// new name, "Summit".
					Assert.Equal(new[] { "insert " + vNames[0], "insert " + vNames[1], "erase Summit" }, vHeard);
					// Deleting the selected data leaves nothing selected.
					Assert.True(vSelection.Empty());
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}
			/// <summary>
			/// Clicks an Edit menu item by name: the top menu is the one named mEditMenu or the one
			/// holding that item, and Single throws if more than one matches. It is shown before
			/// the click so the items are in the state they get on opening, then hidden.
			/// </summary>
			private static void ClickEdit(MainForm_t aMainForm, string aItem) {
			MenuStrip vMenu = (MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single();
			ToolStripMenuItem vEdit = vMenu.Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.Name == "mEditMenu" || aMenu.DropDownItems.Find(aItem, false).Length > 0);
			vEdit.ShowDropDown();
			vEdit.DropDownItems.Find(aItem, false).Single().PerformClick();
			vEdit.HideDropDown();
		}

		[Fact]
		public void TheDataListsRowIsSelectedCopiedPastedRenamedInPlaceAndDeletedAfterTheQuestion() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// Starts from the library, unfiltered, whatever group and filter an earlier test
				// left.
				FolderDataList_t vList = LibraryList(aMainForm);
				Selection_t vSelection = bcapp::Module1.GetSelection();
				long vPosition = 99L;
				string[] vBefore = Listed(vList);
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				// The new waypoint's name is the one row not there before.
				string vName = Listed(vList).Except(vBefore).Single();
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), vName));
				// Selecting its row selects one item in the program's selection.
				Assert.Equal(1u, vSelection.size());

				// The data list takes focus so that Copy and Paste act on its rows.
				vList.Focus();
				ClickEdit(aMainForm, "mEditCopyMenuItem");
				ClickEdit(aMainForm, "mEditPasteMenuItem");
				// The pasted copy gets the name with " 1" added, and both rows appear in that
				// order.
				Assert.Equal(new[] { vName, vName + " 1" }, Listed(vList).Except(vBefore));

				// A click selects the row (Mono then raises every row as deselected); a left click on
				// the selected row opens the edit box once a double-click's time has passed.
				Action<MouseButtons> vClick = aButton => ClickRow(vList, Array.IndexOf(Listed(vList), vName + " 1"), aButton);
				vClick(MouseButtons.Left);
				// The selection still holds one item after Mono raises every row as deselected.
				Assert.Equal(1u, vSelection.size());
				vClick(MouseButtons.Right);
				// A right click on the selected row opens no edit box.
				Assert.Empty(vList.Controls.OfType<TextBox>());
				// The second left click on the selected row opens the edit box.
				vClick(MouseButtons.Left);
				// Rename in place: the edit box refuses an empty name and renames on Enter.
				TextBox vBox = vList.Controls.OfType<TextBox>().Single();
				Action<string> vTypeAndEnter = aText => {
					vBox.Text = aText;
					typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vBox, new object[] { new KeyPressEventArgs('\r') });
				};
				// A single space counts as empty: the box stays open among the list's controls.
				vTypeAndEnter(" ");
				Assert.Contains(vBox, vList.Controls.Cast<Control>());
				vTypeAndEnter("Camp");
				// Enter with a real name renames the copy to "Camp".
				Assert.Equal(new[] { vName, "Camp" }, Listed(vList).Except(vBefore));

				// Delete asks first; answered OK, the row goes.
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "Camp"));
				// The delete question is modal, so ClickEdit does not return until it closes; this
				// timer ticks on the UI thread inside that modal loop every 50 ms until the dialog
				// is open.
				Timer vAnswer = new Timer { Interval = 50 };
				vAnswer.Tick += (aSender, aArgs) => {
					Form vQuestion = Application.OpenForms.OfType<DeleteConfirmationDialog_t>().FirstOrDefault();
					if (vQuestion != null) {
						// The timer stops before answering so the question is answered once;
						// setting DialogResult to OK closes the dialog.
						vAnswer.Stop();
						vQuestion.DialogResult = DialogResult.OK;
					}
				};
				vAnswer.Start();
				ClickEdit(aMainForm, "mEditDeleteMenuItem");
				// Disposed after the question has been answered and the menu click has returned.
				vAnswer.Dispose();
				// Only the original waypoint remains among the new rows.
				Assert.Equal(new[] { vName }, Listed(vList).Except(vBefore));
			});
		}
		/// <summary>Rows selected together are copied and pasted together, and stay selected while the pasted rows come in.</summary>
		[Fact]
		public void SeveralRowsAreCopiedAndPastedTogetherAndStaySelected() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 77L;
				string[] vBefore = Listed(vList);
				// Oak and Pine go straight into the library's store at the same position, with no
				// selection needed.
				bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Oak", (bcapp::geo.Position_t*)&vPosition);
				bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Pine", (bcapp::geo.Position_t*)&vPosition);
				try {
					vList.SelectedIndices.Clear();
					vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "Oak"));
					vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "Pine"));
					ClickEdit(aMainForm, "mEditCopyMenuItem");
					ClickEdit(aMainForm, "mEditPasteMenuItem");
					// Each copy takes its original's name with " 1" and sits after it in the
					// list's order.
					Assert.Equal(new[] { "Oak", "Oak 1", "Pine", "Pine 1" }, Listed(vList).Except(vBefore));
					// The originals keep their selection while the pasted rows come in; the names
					// are sorted because the order of SelectedIndices is not compared.
					Assert.Equal(new[] { "Oak", "Pine" }, vList.SelectedIndices.Cast<int>().Select(aIndex => Listed(vList)[aIndex]).OrderBy(aName => aName));
				}
				finally {
					bcapp::Module1.GetSelection().Clear();
					// The names are read into an array before the first erase, so erasing does not
					// change what the loop walks; each is found by name in the library's database
					// and erased.
					foreach (string vName in Listed(vList).Except(vBefore)) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), vName));
					}
				}
			});
		}

		/// <summary>A press and release on a list's row, as Mono's list takes them, then a double-click's time.</summary>
		internal static void ClickRow(ListView aList, int aIndex, MouseButtons aButton) {
			// ListView's private item_control takes the press and release on the rows.
			Control vRows = (Control)typeof(ListView).GetField("item_control", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(aList);
			Rectangle vRow = aList.Items[aIndex].Bounds;
			// The press is 40 pixels in from the row's left edge and halfway down, in the inner
			// control's coordinates.
			MouseEventArgs vPress = new MouseEventArgs(aButton, 1, vRow.X + 40, vRow.Y + vRow.Height / 2, 0);
			// The pointer is moved to the same point on screen, since the list may read where the
			// pointer is rather than the event's position.
			Cursor.Position = vRows.PointToScreen(vPress.Location);
			Raise(vRows, "OnMouseDown", vPress);
			Raise(vRows, "OnMouseUp", vPress);
			// Waiting a double-click's time plus 100 ms keeps the next click from counting as a
			// double-click; DoEvents then runs whatever fell due meanwhile, such as the opening of
			// a rename box.
			System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime + 100);
			Application.DoEvents();
		}

			private static void Raise(Control aControl, string aMethod, EventArgs aArgs) {
			// Finds the non-public instance handler on the control's runtime type, with the
			// argument's type choosing among overloads of the same name, and calls it with that
			// one argument.
			aControl.GetType().GetMethod(aMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { aArgs.GetType() }, null).Invoke(aControl, new object[] { aArgs });
		}

		[Fact]
		public void ARoutesPropertiesOpenWithEnterShowItsStatsAndTakeANewNameButNotAnEmptyOne() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				string[] vBefore = Listed(vList);
				// Three points: the second has only 1L << 20 set, and the third adds 1L << 52.
				long[] vPoints = { 0L, 1L << 20, (1L << 52) | (1L << 20) };
				bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Loop", vPoints);
				string vName = Listed(vList).Except(vBefore).Single();
				Form vDialog = OpenProperties(vList, vName);
				try {
					// A route's window has these five tabs, in this order.
					Assert.Equal(new[] { "Properties", "Directions", "Route Options", "Profile", "Notes" }, vDialog.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(aPage => aPage.Text));
					Control vTab = vDialog.Controls.Find("RoutePropertiesTab_t", true).Single();
					Assert.Equal("Summary", vTab.Controls.Find("mSummaryGroupBox", true).Single().Text);
					// fixed pins the array so that its elements can be passed as Position_t
					// pointers.
					fixed (long* vPoint = vPoints) {
						// The expected length is the sum of the two legs: first to second, then
						// second to third.
						double vLength = bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)vPoint, (bcapp::geo.Position_t*)(vPoint + 1)) + bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)(vPoint + 1), (bcapp::geo.Position_t*)(vPoint + 2));
						// The course runs from the first point to the last (north-east), as a stop's leg shows it.
						Assert.Equal(new[] { "3", bcapp::Module1.FormatDistance(vLength), "45\u00b0" }, new[] { "mViaPoints", "mLength", "mCourse" }.Select(aName => vTab.Controls.Find(aName, true).Single().Text));
					}

					// The name box renames the route when it is left; an empty name is refused.
					TextBox vNameBox = (TextBox)vTab.Controls.Find("mName", true).Single();
					// Validating is raised by hand, as leaving the box would raise it; that is
					// when the name is written.
					vNameBox.Text = "Ridge Loop";
					Raise(vNameBox, "OnValidating", new System.ComponentModel.CancelEventArgs());
					Assert.Equal(new[] { "Ridge Loop" }, Listed(vList).Except(vBefore));
					// A name of spaces only is refused: the route keeps "Ridge Loop".
					vNameBox.Text = "  ";
					Raise(vNameBox, "OnValidating", new System.ComponentModel.CancelEventArgs());
					Assert.Equal(new[] { "Ridge Loop" }, Listed(vList).Except(vBefore));
				}
				finally {
					// The window and its pages outlive this test's main window: they stop following
					// the active data, as the program does while a feature is joined.
					ClosePropertiesWindow();
				}
			});
		}

		[Fact]
		public void ARoutesRouteOptionsPageShowsTheProfileChoiceAboveTheWholeOfItsRouteOptions() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				string[] vBefore = Listed(vList);
				// A plain two-point route is enough to show its Route Options page.
				IntPtr vRoute = (IntPtr)bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Options Loop", new[] { 0L, 1L << 20 });
				try {
					Form vDialog = OpenProperties(vList, Listed(vList).Except(vBefore).Single());
					TabControl vTabs = vDialog.Controls.OfType<TabControl>().Single();
					TabPage vPage = vTabs.TabPages.Cast<TabPage>().Single(aPage => aPage.Text == "Route Options");
					// The page is selected and messages pumped so that it is laid out before its
					// sizes are read.
					vTabs.SelectedTab = vPage;
					Application.DoEvents();
					// Find with false searches direct children only, so each check below holds at
					// that exact level of nesting.
					Control vPanel = vPage.Controls.Find("RouteOptionsProfilePanel_t", false).Single();
					Control vChoice = vPanel.Controls.Find("theProfilesChooserGroupBox", false).Single();
					Control vOptions = vPanel.Controls.Find("AutoRouteOptionsPanel_t", false).Single();
					// The choice's rows within its box, the route options below it, each as tall as its
					// content, and the page scrolls to the last of them.
					Assert.True(vChoice.Controls.Find("theTableLayout", false).Single().Bottom <= vChoice.Height);
					Assert.True(vChoice.Bottom <= vOptions.Top);
					Assert.True(vOptions.Controls.Find("mTable", false).Single().Bottom <= vOptions.Height);
					Assert.True(vOptions.Bottom <= vPanel.Height);
					// The panel fits inside the page's display area, which for a scrolling page is
					// the whole area that can be scrolled.
					Assert.True(vPanel.Height <= vPage.DisplayRectangle.Height);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vRoute);
				}
			});
		}

		/// <summary>Closing the window after another waypoint's properties were shown in it renames neither, and the first keeps its street (written on every change).</summary>
		[Fact]
		public void ClosingThePropertiesWindowRenamesNothingAndShowingAnotherWaypointLeavesTheFirstOnesStreet() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				string[] vBefore = Listed(vList);
				long vPosition = 0;
				// Both waypoints sit at the same position in the library.
				IntPtr vCairn = (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Street Cairn", (bcapp::geo.Position_t*)&vPosition);
				IntPtr vSpring = (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Street Spring", (bcapp::geo.Position_t*)&vPosition);
				try {
					Form vDialog = OpenProperties(vList, "Street Cairn");
					// The street is set on Cairn's page with no validation raised.
					vDialog.Controls.Find("mStreet", true).Single().Text = "Elm";
					// The form's only button is clicked; Single throws if there is another.
					vDialog.Controls.OfType<Button>().Single().PerformClick();
					// Spring's properties are shown in the window after Cairn's, and its button
					// clicked as well.
					OpenProperties(vList, "Street Spring").Controls.OfType<Button>().Single().PerformClick();
					// Neither waypoint was renamed by the closing or by the switch.
					Assert.Equal(new[] { "Street Cairn", "Street Spring" }, Listed(vList).Except(vBefore));
					// Cairn's page, opened again, still shows the street typed earlier.
					Assert.Equal("Elm", OpenProperties(vList, "Street Cairn").Controls.Find("mStreet", true).Single().Text);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vCairn);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vSpring);
				}
			});
		}

		/// <summary>
		/// Track rows pasted into a waypoint's elevation are refused when they are written: the waypoint keeps its elevation.
		/// (Their columns are spaced here: a tab in a Mono text box overruns a heap block in libgdiplus 6.1's text
		/// measuring, which corrupts the test host's heap.)
		/// </summary>
		[Fact]
		public void APastedElevationThatDoesNotParseIsRefused() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Camp", (bcapp::geo.Position_t*)&vPosition);
				// An elevation of 50 is kept first, to compare against after the paste.
				bcapp::Module1.UserItemOf(vId).Altitude = 50;
				try {
					TextBox vElevation = (TextBox)OpenProperties(LibraryList(aMainForm), "Camp").Controls.Find("mElevation", true).Single();
					vElevation.Text = "0.0 m1   136 m 0:10:00";
					// The Ctrl+V key-down is raised after the text is already in the box, as a
					// paste would leave it.
					Raise(vElevation, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
					// The delayed binding's timer handler is called directly, so the pending write
					// runs now and does not wait for the timer.
					typeof(DelayedBinding_t).GetMethod("HandleTimerTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(bcapp::Module1.GetDelayedBinding(), new object[] { null, EventArgs.Empty });
					// The text does not parse as an elevation, so the kept 50 is unchanged.
					Assert.Equal(50, bcapp::Module1.UserItemOf(vId).Altitude);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
				}
			});
		}

		/// <summary>The properties window of the items (one, or several together) opened with Enter on their rows.</summary>
		internal static Form OpenProperties(FolderDataList_t aList, params string[] aNames) {
			// Another test may have left the window suspended: it follows the active data again.
			bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
			// Resuming straight after a suspend of its own leaves the display following the active
			// data whether or not it was suspended before.
			bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
			// Only the named rows end up selected, each found by its key in the list's current
			// order.
			aList.SelectedIndices.Clear();
			foreach (string vName in aNames)
				aList.SelectedIndices.Add(Array.IndexOf(Listed(aList), vName));
			// Enter on the data list opens the properties of its selected rows.
			Raise(aList, "OnKeyDown", new KeyEventArgs(Keys.Return));
			// The window is found by its title: the item's name for one row, or "N selected" for
			// several; Single throws unless exactly one open form has that title.
			return Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == (aNames.Length == 1 ? aNames[0] : aNames.Length + " selected"));
		}

		/// <summary>The properties window of one row, on its Notes page (the page with the link list).</summary>
		private static Form OpenNotesPage(FolderDataList_t aList, string aName) {
			Form vDialog = OpenProperties(aList, aName);
			TabControl vTabs = vDialog.Controls.OfType<TabControl>().Single();
			// The Notes page is the tab holding the link list (mUserData), found by that control
			// rather than by the tab's text.
			vTabs.SelectedTab = vTabs.TabPages.Cast<TabPage>().Single(aPage => aPage.Controls.Find("mUserData", true).Length > 0);
			return vDialog;
		}

		/// <summary>
		/// The window stops following the active data and goes as it goes when its owner closes
		/// (Windows closes owned forms; Mono leaves them), so the next main window makes its own.
		/// </summary>
		internal static void ClosePropertiesWindow() {
			// The lists paint what is still pending while their item is there.
			Application.DoEvents();
			// The page manager is a single instance that lives across main windows.
			PageManager_t vPages = bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance;
			// Suspended first, so the window no longer follows the active data while it closes.
			vPages.SuspendPageDisplay();
			// mDialog is the manager's private window; it is null when no properties window was
			// opened.
			Form vDialog = (Form)typeof(PageManager_t).GetField("mDialog", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(vPages);
			if (vDialog != null) {
				// The manager's own closing handler is run as for an owner closing, with cancel
				// false, and the window is then disposed; the next OpenProperties builds a new
				// one.
				typeof(PageManager_t).GetMethod("HandleFormClosing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vPages, new object[] { vDialog, new FormClosingEventArgs(CloseReason.FormOwnerClosing, false) });
				vDialog.Dispose();
			}
		}

		[Fact]
		public void ATracksPageShowsItsStatsAndEachPointWithItsTimeLegAndPosition() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				// Three positions named for their legs: up from the start, then across.
				long vStart = 0L, vNorth = 1L << 20, vNorthEast = (1L << 52) | (1L << 20);
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Timed", new long[] { vStart, vNorth, vNorthEast });
				DateTime vTime = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);
				// The times are 10 minutes apart, one per point.
				bcapp::Module1.UserItemOf(vId).Times.AddRange(new[] { vTime, vTime.AddMinutes(10), vTime.AddMinutes(20) });
				bcapp::Module1.UserItemOf(vId).Elevations.AddRange(new double?[] { 1, 2, 3 });
				try {
					// The track opens on its own page, titled with its name.
					Form vDialog = OpenProperties(vList, "Timed");
					// Length leg by leg; the area of the right triangle that the track closes.
					double vUp = bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)&vStart, (bcapp::geo.Position_t*)&vNorth), vAcross = bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)&vNorth, (bcapp::geo.Position_t*)&vNorthEast);
					// The stats text is split into lines, and any line mentioning time or speed is
					// left out, so only length, area and point count are compared.
					Assert.Equal(new[] { "Length: " + bcapp::Module1.FormatDistance(vUp + vAcross), "Area: " + bcapp::Module1.FormatArea(vUp * vAcross / 2), "Points: 3" },
						vDialog.Controls.Find("mStatsPanel", true).Single().Controls[0].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Where(aLine => !aLine.Contains("time") && !aLine.Contains("speed")));
					TrackPointsList_t vPoints = (TrackPointsList_t)vDialog.Controls.Find("mTrackPoints", true).Single();
					// The points list is virtual, with one row per point.
					Assert.Equal(3, vPoints.VirtualListSize);
					ListViewItem vFirst = vPoints.Items[0];
					// The first column numbers the points from 1.
					Assert.Equal("1", vFirst.Text);
					Assert.Equal(new[] { bcapp::Module1.FormatElevation(1), bcapp::Module1.FormatElevation(3) }, new[] { vFirst.SubItems[2].Text, vPoints.Items[2].SubItems[2].Text });
					// Column 4 of the first point is the 10 minutes to the next point.
					Assert.Equal("0:10:00", vFirst.SubItems[4].Text);
					// Its heading is 0 degrees, since the first leg runs straight north.
					Assert.Equal("0\u00b0", vFirst.SubItems[6].Text);
					// The time is shown in local time, as DateTime.ToString writes it.
					Assert.Equal(vTime.ToLocalTime().ToString(), vFirst.SubItems[7].Text);
					// A position of zero shows as zero degrees north and east.
					Assert.Equal("N00 00.000 E000 00.000", vFirst.SubItems[8].Text);
					// The last point has no leg after it, so its column 3 is empty.
					Assert.Equal(string.Empty, vPoints.Items[2].SubItems[3].Text);

					// A right click on the column header gets the header menu in place of the row menu.
					ToolStripDropDown vHeaderMenu = (ToolStripDropDown)typeof(TrackPointsList_t).GetField("mHeaderContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(vPoints);
					// y = 3 falls in the column header; the other y is 2 pixels into row 1.
					foreach (int vY in new[] { 3, vPoints.GetItemRect(1).Top + 2 }) {
						// The pointer is placed there because the menu's opening reads where the
						// pointer is.
						Cursor.Position = vPoints.PointToScreen(new Point(5, vY));
						System.ComponentModel.CancelEventArgs vOpening = new System.ComponentModel.CancelEventArgs();
						Raise(vPoints.ContextMenuStrip, "OnOpening", vOpening);
						// Over the header the row menu's opening is cancelled and the header menu
						// shows; over a row the row menu opens and the header menu stays hidden.
						Assert.Equal(vY == 3, vOpening.Cancel);
						Assert.Equal(vY == 3, vHeaderMenu.Visible);
						// The header menu is closed so the next pass starts with it hidden.
						vHeaderMenu.Close();
					}

					// The first point copied and pasted before the third, with its time.
					System.Reflection.BindingFlags vPrivate = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
					// Point 0 is selected and copied; OnCopy takes no arguments, hence null.
					vPoints.SelectedIndices.Clear();
					vPoints.SelectedIndices.Add(0);
					typeof(TrackPointsList_t).GetMethod("OnCopy", vPrivate).Invoke(vPoints, null);
					vPoints.SelectedIndices.Clear();
					vPoints.SelectedIndices.Add(2);
					// Pasting with point 2 selected puts the copy before it: start, north, start,
					// north-east.
					typeof(TrackPointsList_t).GetMethod("OnPaste", vPrivate).Invoke(vPoints, null);
					Assert.Equal(new[] { vStart, vNorth, vStart, vNorthEast }, bcapp::Module1.UserItemOf(vId).Points);
					// The pasted point carries the first point's time.
					Assert.Equal(vTime, bcapp::Module1.UserItemOf(vId).Times[2]);
					// The pasted point has no elevation, so it is null among 1, 2 and 3.
					Assert.Equal(new double?[] { 1, 2, null, 3 }, bcapp::Module1.UserItemOf(vId).Elevations);

					// Divide at the second point: the track ends there, the rest (with its times) is a new track.
					vPoints.SelectedIndices.Clear();
					// Point 1 (north) is selected for the divide.
					vPoints.SelectedIndices.Add(1);
					typeof(TrackPointsList_t).GetMethod("HandleDivideClicked", vPrivate).Invoke(vPoints, new object[] { null, EventArgs.Empty });
					// The track keeps points 0 and 1 and ends at the divide point.
					Assert.Equal(new[] { vStart, vNorth }, bcapp::Module1.UserItemOf(vId).Points);
					// The new track "Timed 1" starts at the divide point, so it gets points 1 to 3
					// with their times: +10 minutes, the pasted point's time, then +20 minutes.
					Assert.Equal(new[] { vTime.AddMinutes(10), vTime, vTime.AddMinutes(20) }, bcapp::Module1.UserItemOf(bcapp::Module1.FindTrackId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Timed 1")).Times);
					// Its elevations follow its points: 2, the pasted point's null, then 3.
					Assert.Equal(new double?[] { 2, null, 3 }, bcapp::Module1.UserItemOf(bcapp::Module1.FindTrackId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Timed 1")).Elevations);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vId);
					// The new track made by the divide is erased too, found by its name.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)bcapp::Module1.FindTrackId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Timed 1"));
				}
			});
		}

		/// <summary>The data list offers Animate for a timed track only; once the track has played, its points list's Show on Map is enabled again.</summary>
		[Fact]
		public void AnimateIsOfferedForATimedTrackOnlyAndOnceItHasPlayedShowOnMapIsEnabledAgain() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long[] vPoints = { 0L, 1L << 20 };
				// Both tracks have the same two points; only the one named Animated is given times
				// below.
				bcapp::gdb.TrackId_t* vTimed = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Animated", vPoints);
				bcapp::gdb.TrackId_t* vPlain = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Unanimated", vPoints);
				DateTime vTime = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);
				bcapp::Module1.UserItemOf(vTimed).Times.AddRange(new[] { vTime, vTime.AddMinutes(20) });
				try {
					// For each track alone, the data list's menu is opened by its Opening handler;
					// it holds mAnimate only for the timed track.
					foreach (string vName in new[] { "Unanimated", "Animated" }) {
						vList.SelectedIndices.Clear();
						vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), vName));
						Raise(vList.ContextMenuStrip, "OnOpening", new System.ComponentModel.CancelEventArgs());
						Assert.Equal(vName == "Animated", vList.ContextMenuStrip.Items.ContainsKey("mAnimate"));
					}
					TrackPointsList_t vPointsList = (TrackPointsList_t)OpenProperties(vList, "Animated").Controls.Find("mTrackPoints", true).Single();
					// The pointer is placed on row 0 so the points list opens its row menu, not
					// the header menu.
					Cursor.Position = vPointsList.PointToScreen(new Point(5, vPointsList.GetItemRect(0).Top + 2));
					// Opens the points list's menu through its Opening handler and tells whether
					// the named item is enabled.
					Func<string, bool> vEnabled = aItem => {
						Raise(vPointsList.ContextMenuStrip, "OnOpening", new System.ComponentModel.CancelEventArgs());
						return vPointsList.ContextMenuStrip.Items[aItem].Enabled;
					};
					Assert.True(vEnabled("mAnimateMenuItem"));
					vPointsList.ContextMenuStrip.Items["mAnimateMenuItem"].PerformClick();
					// While the animation runs, Show on Map is disabled.
					Assert.False(vEnabled("mShowOnMapMenuItem"));
					// Messages are pumped until the animator stops, for at most 20 seconds.
					for (DateTime vEnd = DateTime.Now.AddSeconds(20); bcapp::Module1.GetAnimatorInstance().IsRunning() && DateTime.Now < vEnd; Application.DoEvents()) {
					}
					Assert.True(vEnabled("mShowOnMapMenuItem"));
				}
				finally {
					// The animator is stopped in case the wait ran out before it finished.
					bcapp::Module1.GetAnimatorInstance().Stop();
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vTimed);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vPlain);
				}
			});
		}

		/// <summary>A track's Profile tab shows while no profile is plotted: its two empty data boxes paint with nothing selected.</summary>
		[Fact]
		public void ATracksProfileTabShowsWithNothingPlotted() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Profiled", new long[] { 0L, 1L << 20 });
				List<Exception> vThrown = new List<Exception>();
				// Collects exceptions that WinForms hands to Application.ThreadException from
				// handlers on the UI thread, such as painting, instead of letting them pass
				// unseen.
				System.Threading.ThreadExceptionEventHandler vHandler = (aSender, aArgs) => vThrown.Add(aArgs.Exception);
				Application.ThreadException += vHandler;
				try {
					Form vDialog = OpenProperties(LibraryList(aMainForm), "Profiled");
					TabControl vTabs = vDialog.Controls.OfType<TabControl>().Single();
					// The Profile page is the one tab of type ProfilePage_t.
					vTabs.SelectedTab = vTabs.TabPages.OfType<ProfilePage_t>().Single();
					ComboBox vData = (ComboBox)vDialog.Controls.Find("mDataSelection1", true).Single();
					// The first data box has nothing selected (index -1).
					Assert.Equal(-1, vData.SelectedIndex);
					// Refresh paints the box at once, and DoEvents pumps any paint still pending.
					vData.Refresh();
					Application.DoEvents();
					Assert.Empty(vThrown);
				}
				finally {
					// The handler is unhooked so it does not collect exceptions from later tests.
					Application.ThreadException -= vHandler;
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vId);
				}
			});
		}

		/// <summary>
		/// Two tracks' shared link (kept with them) shows in their links box, whose Open hands an existing
		/// file on and marks a missing one red; What Is BirdsEye hands its address on.
		/// </summary>
		[Fact]
		public void ALinksOpenOpensAnExistingFileAndMarksAMissingOneRedAndWhatIsBirdsEyeHandsItsAddressOn() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long[] vPoints = { 0L, 1L << 20 };
				IntPtr[] vTracks = { (IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Linked One", vPoints), (IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Linked Two", vPoints) };
				// GetTempFileName makes an empty file, so this link points at a file that exists;
				// the path with ".missing" added does not.
				string vFile = System.IO.Path.GetTempFileName();
				try {
					// The same steps run first for the existing file, then for the missing one.
					foreach (string vLink in new[] { vFile, vFile + ".missing" }) {
						TrackTag_t.Track("Linked One").Links = new List<string> { vLink };
						TrackTag_t.Track("Linked Two").Links = new List<string> { vLink };
						// The link set through the tag is kept on the second track's item.
						Assert.Equal(new[] { vLink }, bcapp::Module1.UserItemOf((void*)vTracks[1]).Links);
						// The window opens for both tracks together.
						LinksControl_t vLinks = (LinksControl_t)OpenProperties(vList, "Linked One", "Linked Two").Controls.Find("mLinksControl", true).Single();
						Control vText = vLinks.Controls.Find("mLinks", true).Single();
						// The links box shows the link the two tracks share.
						Assert.Equal(vLink, vText.Text);
						typeof(LinksControl_t).GetMethod("HandleOpenLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vLinks, new object[] { null, EventArgs.Empty });
						// After Open, the box is marked Tomato only for the missing file.
						Assert.Equal(vLink == vFile, vText.BackColor != Color.FromKnownColor(KnownColor.Tomato));
						// OpenUrl is answered true for the link only when the file exists.
						Assert.Equal(vLink == vFile, bcapp::EngineStandIn_t.Answer<bool>("OpenUrl", vLink));
						// The window is closed each pass, so the next opening builds it for the
						// new links.
						ClosePropertiesWindow();
					}
					// The menu is a private field of the main window, read through reflection.
					ToolStripMenuItem vBirdsEye = (ToolStripMenuItem)typeof(MainForm_t).GetField("mBirdsEyeMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(aMainForm);
					vBirdsEye.DropDownItems["theWhatIsBirdsEyeMenuItem"].PerformClick();
					// Its item hands on its fixed web address to OpenUrl.
					Assert.True(bcapp::EngineStandIn_t.Answer<bool>("OpenUrl", "https://www.mapvendor.example/birdseye"));
				}
				finally {
					// Closed again in case an assertion failed while the window was open.
					ClosePropertiesWindow();
					// The properties pages outlive the window (Mono leaves their old bindings hooked): the tracks go without links.
					foreach (string vName in new[] { "Linked One", "Linked Two" }) {
						TrackTag_t.Track(vName).Links = new List<string>();
					}
					foreach (IntPtr vTrack in vTracks) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
					}
					// The temporary file is deleted last.
					System.IO.File.Delete(vFile);
				}
			});
		}

		[Fact]
		public void AColourAndLinksSetOnThePageForTwoTracksReachBoth() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long[] vPoints = { 0L, 1L << 20 };
				IntPtr[] vTracks = { (IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Bulk One", vPoints), (IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Bulk Two", vPoints) };
				try {
					Form vPage = OpenProperties(vList, "Bulk One", "Bulk Two");
					ComboBox vColor = (ComboBox)vPage.Controls.Find("mColor", true).Single();
					// The last colour in the list is chosen, with both tracks selected.
					vColor.SelectedIndex = vColor.Items.Count - 1;
					((LinksControl_t)vPage.Controls.Find("mLinksControl", true).Single()).Links = new List<string> { "https://example.org/bulk" };
					// A colour of zero would mean none was kept; the chosen colour reached the
					// second track and matches the first.
					Assert.NotEqual((bcapp::gdb.Color_t)0, TrackTag_t.Track("Bulk Two").Color);
					Assert.Equal(TrackTag_t.Track("Bulk One").Color, TrackTag_t.Track("Bulk Two").Color);
					// The links set on the shared page are kept on each track.
					Assert.Equal(new[] { "https://example.org/bulk" }, bcapp::Module1.UserItemOf((void*)vTracks[0]).Links);
					Assert.Equal(new[] { "https://example.org/bulk" }, bcapp::Module1.UserItemOf((void*)vTracks[1]).Links);
				}
				finally {
					ClosePropertiesWindow();
					// The properties pages outlive the window (Mono leaves their old bindings hooked): the tracks go without links.
					foreach (string vName in new[] { "Bulk One", "Bulk Two" }) {
						TrackTag_t.Track(vName).Links = new List<string>();
					}
					foreach (IntPtr vTrack in vTracks) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
					}
				}
			});
		}

		[Fact]
		public void ARoutesStopsListShowsEachPointByItsOwnNameElseAsTheWaypointThereWithItsLeg() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vStart = 0L, vNorth = 1L << 20;
				// The waypoint Camp sits at the route's second point.
				bcapp::gdb.WaypointId_t* vWaypoint = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Camp", (bcapp::geo.Position_t*)&vNorth);
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Stops", new long[] { vStart, vNorth });
				// The first point has its own name, H1; the second has none (null), so the list
				// names it after the waypoint at its position.
				bcapp::Module1.UserItemOf(vId).PointNames.AddRange(new[] { "H1", null });
				try {
					Form vDialog = OpenProperties(vList, "Stops");
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)vDialog.Controls.Find("mRouteStopsList", true).Single();
					// One row per point.
					Assert.Equal(2, vStops.VirtualListSize);
					Assert.Equal(new[] { "H1", "Camp" }, new[] { vStops.Items[0].SubItems[1].Text, vStops.Items[1].SubItems[1].Text });
					// The first stop has no leg before it, so its distance is empty.
					Assert.Equal(string.Empty, vStops.Items[0].SubItems[2].Text);
					// The second stop's leg is the distance from the first point.
					Assert.Equal(bcapp::Module1.FormatDistance(bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)&vStart, (bcapp::geo.Position_t*)&vNorth)), vStops.Items[1].SubItems[2].Text);
					// Its heading is 0 degrees, straight north.
					Assert.Equal("0\u00b0", vStops.Items[1].SubItems[6].Text);

					// Invert Route with the window open: the list follows the new order.
					aMainForm.GetType().GetMethod("HandleInvertRouteClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aMainForm, new object[] { null, EventArgs.Empty });
					// After inverting, Camp is the first stop.
					Assert.Equal("Camp", vStops.Items[0].SubItems[1].Text);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vWaypoint);
				}
			});
		}

		private static string[] Stops(RouteStopsListCtrl_t aStops) {
			// The stop names as shown, from column 1 of each row.
			return Enumerable.Range(0, aStops.VirtualListSize).Select(aIndex => aStops.Items[aIndex].SubItems[1].Text).ToArray();
		}

		/// <summary>A route through A, C, B, D (west to east A, B, C, D), each point named, in the library.</summary>
		private static bcapp::gdb.RouteId_t* ZigRoute(string aName) {
			// Only the upper bits differ, 0, 2, 1 and 3 times 1L << 52, which puts the stops'
			// order A, C, B, D against the order A, B, C, D from west to east.
			long[] vPoints = { 0L, 2L << 52, 1L << 52, 3L << 52 };
			bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), aName, vPoints);
			// The names are added after the insert, one per point in point order.
			bcapp::Module1.UserItemOf(vId).PointNames.AddRange(new[] { "A", "C", "B", "D" });
			return vId;
		}

		[Fact]
		public void TheStopsListsCutMoveInsertWaypointDivideAndPasteChangeTheRoutesOwnPoints() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				System.Reflection.BindingFlags vPrivate = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				FolderDataList_t vList = LibraryList(aMainForm);
				long vNorth = 1L << 20;
				// Camp is a waypoint at its own position, with an elevation of 5.
				bcapp::gdb.WaypointId_t* vCamp = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Camp", (bcapp::geo.Position_t*)&vNorth);
				bcapp::Module1.UserItemOf(vCamp).Altitude = 5;
				bcapp::gdb.RouteId_t* vId = ZigRoute("Zig");
				try {
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)OpenProperties(vList, "Zig").Controls.Find("mRouteStopsList", true).Single();
					// Stop 1 (C) is selected and cut, leaving A, B, D.
					vStops.SelectedIndices.Add(1);
					typeof(RouteStopsListCtrl_t).GetMethod("OnCut", vPrivate).Invoke(vStops, null);
					Assert.Equal(new[] { "A", "B", "D" }, Stops(vStops));
					// Stop 1 is now B; moving it down swaps it with D: A, D, B.
					vStops.SelectedIndices.Add(1);
					vStops.MoveSelectionDown();
					Assert.Equal(new[] { "A", "D", "B" }, Stops(vStops));

					// With no stop selected, the waypoint goes last, with its name and elevation.
					vStops.SelectedIndices.Clear();
					vStops.AddWaypoint(WaypointTag_t.Waypoint("Camp"));
					Assert.Equal(new[] { "A", "D", "B", "Camp" }, Stops(vStops));
					// Only the added stop has an elevation, taken from the waypoint.
					Assert.Equal(new double?[] { null, null, null, 5 }, bcapp::Module1.UserItemOf(vId).Elevations);
					// Column 8 shows the added stop's elevation.
					Assert.Equal(bcapp::Module1.FormatElevation(5), vStops.Items[3].SubItems[8].Text);

					// Dividing at stop 1 (D) ends the route at D; the new route "Zig 1" starts at
					// D with the rest: D, B, Camp.
					vStops.SelectedIndices.Add(1);
					typeof(RouteStopsListCtrl_t).GetMethod("HandleDivideClicked", vPrivate).Invoke(vStops, new object[] { null, EventArgs.Empty });
					Assert.Equal(new[] { "A", "D" }, Stops(vStops));
					Assert.Equal(new[] { "D", "B", "Camp" }, bcapp::Module1.UserItemOf(bcapp::Module1.FindRouteId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Zig 1")).PointNames);
					// The new route appears in the library's data list.
					Assert.Contains("Zig 1", Listed(vList));

					// The stop cut first is pasted after the one selected.
					vStops.SelectedIndices.Clear();
					// With A selected, C (cut earlier) is pasted after it: A, C, D.
					vStops.SelectedIndices.Add(0);
					typeof(RouteStopsListCtrl_t).GetMethod("OnPaste", vPrivate).Invoke(vStops, null);
					Assert.Equal(new[] { "A", "C", "D" }, Stops(vStops));
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
					// The route made by the divide is erased too, found by its name.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)bcapp::Module1.FindRouteId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Zig 1"));
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vCamp);
				}
			});
		}

		[Fact]
		public void OptimizeOrdersTheViasBetweenFirstAndLastByTheShortestLengthShown() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				bcapp::gdb.RouteId_t* vId = ZigRoute("Zig");
				try {
					// The route's properties page, whose length label and stops list are read
					// below.
					Control vDialog = OpenProperties(vList, "Zig").Controls.Find("RoutePropertiesTab_t", true).Single();
					Label vLength = (Label)vDialog.Controls.Find("mLength", true).Single();
					// The length shown before, for the A, C, B, D order.
					string vBefore = vLength.Text;
					((Button)vDialog.Controls.Find("mOptimizeButton", true).Single()).PerformClick();
					// Only the vias between first and last are reordered: A and D keep their
					// places, B and C come in west-to-east order.
					Assert.Equal(new[] { "A", "B", "C", "D" }, Stops((RouteStopsListCtrl_t)vDialog.Controls.Find("mRouteStopsList", true).Single()));
					long vFirst = 0L, vLast = 3L << 52;
					// In the order A, B, C, D the stops run one way along a line, so the shown
					// length formats the same as the straight first-to-last distance.
					Assert.Equal(bcapp::Module1.FormatDistance(bcapp::Module1.PositionDistance((bcapp::geo.Position_t*)&vFirst, (bcapp::geo.Position_t*)&vLast)), vLength.Text);
					// The zig-zag order gave a different length, so the label was updated.
					Assert.NotEqual(vBefore, vLength.Text);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
				}
			});
		}

		[Fact]
		public void RemoveShapingPointsTakesTheStopsMadeShapingPointsOutOfTheRoute() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				bcapp::gdb.RouteId_t* vId = ZigRoute("Zig");
				try {
					// Stop 2 (B) is made a shaping point.
					bcapp::Module1.SetRouteStopsShaping(RouteTag_t.Route(vId), new[] { 2 }, true);
					// The route's row is selected, as the handler acts on the data list's
					// selection.
					vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "Zig"));
					typeof(FolderDataList_t).GetMethod("HandleRemoveShapingPointsClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vList, new object[] { null, EventArgs.Empty });
					// The shaping stop B is taken out of the route's points: A, C, D.
					Assert.Equal(new[] { "A", "C", "D" }, bcapp::Module1.UserItemOf(vId).PointNames);
					// Three vias remain.
					Assert.Equal(3, RouteTag_t.Route(vId).ViaCount);
				}
				finally {
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
				}
			});
		}

		[Fact]
		public void AdvancedViewTurnedOnAndTheWindowsInvertShowTheStopsListsColumns() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Turned", new long[] { 0L, 1L << 20 });
				// The user's setting is kept and put back in finally, since it outlives this test.
				bool vAdvanced = bcapp::Module1.GetUserSettings().RoutesAdvancedView;
				try {
					// Advanced View is off when the window opens.
					bcapp::Module1.GetUserSettings().RoutesAdvancedView = false;
					Form vDialog = OpenProperties(vList, "Turned");
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)vDialog.Controls.Find("mRouteStopsList", true).Single();
					// As the window's Advanced View box does; both size the columns while the list is being updated.
					bcapp::Module1.GetUserSettings().RoutesAdvancedView = true;
					((Button)vDialog.Controls.Find("mInvertButton", true).Single()).PerformClick();
					// Distance, Total Distance, Heading and Position are shown.
					Assert.All(new[] { 2, 4, 6, 7 }, aColumn => Assert.True(vStops.Columns[aColumn].Width > 0));
				}
				finally {
					// The setting is put back before the window is closed.
					bcapp::Module1.GetUserSettings().RoutesAdvancedView = vAdvanced;
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
				}
			});
		}

		[Fact]
		public void ATracksColourIsChosenFromTheNamedColoursKeptAndShownOnReopening() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Coloured", new long[] { 0L, 1L << 20 });
				try {
					bcapp::NativeInterop.ColorComboBox_t vColor = (bcapp::NativeInterop.ColorComboBox_t)OpenProperties(vList, "Coloured").Controls.Find("mColor", true).Single();
					// A new track has no colour chosen yet (index -1).
					Assert.Equal(-1, vColor.SelectedIndex);
					string[] vNames = vColor.Items.Cast<object>().Select(aItem => aItem.ToString()).ToArray();
					// The box offers 16 named colours.
					Assert.Equal(16, vNames.Length);
					// Red is picked by the name shown in the box.
					vColor.SelectedIndex = Array.IndexOf(vNames, "Red");
					// The track keeps the colour the box now shows.
					Assert.Equal(vColor.Color, bcapp::Module1.UserItemOf(vId).Color);

				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vId);
				}
			});
		}

		/// <summary>A route's activity is one of its fields: picked in its Route Options page, the page of the route read afresh (as after a restart) shows it in its drop-down, which has its height, the profile's image and opens; the bulk route tool bar reads none for it and a route without, and its pick reaches the other route's page.</summary>
		[Fact]
		public void ARoutesActivityIsKeptWithItsFieldsWhereItsOptionsAndTheBulkToolBarReadIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				bcapp::gdb.RouteId_t* vHill = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Hill", new long[] { 0L, 1L << 20 });
				bcapp::gdb.RouteId_t* vDale = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Dale", new long[] { 0L, 1L << 21 });
				// The status and the current profile id are read first so that finally can put the
				// current profile back.
				bcapp::win.ProfileStatus* vStatus = (bcapp::win.ProfileStatus*)bcapp::Module1.GetActivityProfileStatus();
				int vCurrent = *bcapp::Module1.GetCurrentActivityProfileId(vStatus);
				// A profile named Trail is saved for the test; finally deletes it by the id kept
				// in its menu item's Tag.
				bcapp::Module1.SaveActivityProfile(0, "Trail", 0, string.Empty, false);
				// The route's Route Options page with Activity Profiles chosen: its activity drop-down.
				Func<string, ToolStripDropDownButton> vActivity = aName => {
					// Opens the route's window and chooses Activity Profiles, so that the activity
					// tool bar is shown.
					Control vPanel = OpenProperties(vList, aName).Controls.Find("RouteOptionsProfilePanel_t", true).Single();
					((RadioButton)vPanel.Controls.Find("mActivityProfilesRadioButton", true).Single()).Checked = true;
					return (ToolStripDropDownButton)((ToolStrip)vPanel.Controls.Find("mActivityProfilesToolBar", true).Single()).Items["mToolStripDropDown"];
				};
				// Stays null when the Trail item is never found, and finally then deletes profile
				// 0.
				ToolStripItem vTrail = null;
				try {
					vTrail = vActivity("Hill").DropDownItems.Cast<ToolStripItem>().Single(aItem => aItem.Text == "Trail");
					// Trail is picked for Hill on its page.
					vTrail.PerformClick();
					ClosePropertiesWindow();
					// What RouteTag_t holds for Hill is dropped, so the next page reads the route
					// afresh from its fields.
					RouteTag_t.HandleRouteErase(vHill);
					ToolStripDropDownButton vHillActivity = vActivity("Hill");
					// The drop-down is opened, to check below that it can open.
					vHillActivity.ShowDropDown();
					// The page read afresh shows Trail's id, and its button has a height, an
					// image, and an open drop-down.
					Assert.Equal(new object[] { vTrail.Tag, true, true, true }, new object[] { ((ActivityProfilesToolBar_t)vHillActivity.Owner).SelectedActivityProfileId, vHillActivity.Height > 0, vHillActivity.Image != null, vHillActivity.DropDown.Visible });
					vHillActivity.HideDropDown();
					ClosePropertiesWindow();

					// The bulk tool bar for Hill and Dale together.
					ActivityProfilesToolBar_t vBulk = (ActivityProfilesToolBar_t)OpenProperties(vList, "Hill", "Dale").Controls.Find("mActivityProfilesToolBar", true).Single();
					// Hill has Trail and Dale has none, so the bulk bar reads none (0).
					Assert.Equal(0, vBulk.SelectedActivityProfileId);
					((ToolStripDropDownItem)vBulk.Items["mToolStripDropDown"]).DropDownItems.Cast<ToolStripItem>().Single(aItem => aItem.Text == "Trail").PerformClick();
					ClosePropertiesWindow();
					// Trail picked on the bulk bar reached Dale's own page.
					Assert.Equal(vTrail.Tag, ((ActivityProfilesToolBar_t)vActivity("Dale").Owner).SelectedActivityProfileId);
				}
				finally {
					ClosePropertiesWindow();
					// The test's profile is deleted by the id kept in its menu item's Tag.
					bcapp::Module1.DeleteActivityProfile(vTrail == null ? 0 : (int)vTrail.Tag);
					// The current profile from before the test is made current again.
					bcapp::Module1.SetCurrentActivityProfileId(vStatus, vCurrent);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vHill);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vDale);
				}
			});
		}

		[Fact]
		public void AWaypointsPageShowsItsFieldsAndKeepsTheEditedNameElevationAndNotes() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 560731841L; // a hair under 47 degrees north, on the prime meridian
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Spring", (bcapp::geo.Position_t*)&vPosition);
				try {
					Form vDialog = OpenProperties(vList, "Spring");
					// The fields' layout inside the waypoint's page.
					Control vFields = vDialog.Controls.Find("WaypointPropertiesTab_t", true).Single().Controls.Find("mOuterLayout", true).Single();
					Func<string, TextBox> vBox = aName => (TextBox)vFields.Controls.Find(aName, true).Single();
					// The fields stand one under the other inside the page, not cut off beside the name.
					foreach (string vName in new[] { "mNameText", "mPosition", "mElevation" }) {
						// Each box's bounds are brought into the layout's coordinates through the
						// screen, to compare with the layout's client size.
						Rectangle vBounds = vFields.RectangleToClient(vBox(vName).RectangleToScreen(vBox(vName).ClientRectangle));
						Assert.True(vBounds.Bottom <= vFields.ClientSize.Height && vBounds.Right <= vFields.ClientSize.Width, vName + " at " + vBounds);
					}
					// The position, a hair under 47 degrees, rounds to exactly 47 in the
					// thousandths of a minute shown.
					Assert.Equal("N47 00.000 E000 00.000", vBox("mPosition").Text);
					// The display mode box shows beside the page's scroll bar, shows the waypoint's mode by name and keeps the one chosen.
					ComboBox vMode = (ComboBox)vFields.Controls.Find("mDisplayMode", true).Single();
					// A new waypoint shows the mode Symbol and Name.
					Assert.Equal("Symbol and Name", vMode.Text);
					// The box ends left of where the page's vertical scroll bar stands.
					Assert.True(vFields.RectangleToClient(vMode.RectangleToScreen(vMode.ClientRectangle)).Right <= vFields.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
					// Index 2 is kept as SymbolAndDescription.
					vMode.SelectedIndex = 2;
					Assert.Equal(bcapp::gdb.DisplayMode_t.SymbolAndDescription, bcapp::Module1.UserItemOf(vId).DisplayMode.Enum);

					// Sets a box's text and raises Validating, which is when the page writes it.
					Action<TextBox, string> vEnter = (aBox, aText) => { aBox.Text = aText; Raise(aBox, "OnValidating", new System.ComponentModel.CancelEventArgs()); };
					// The elevation is typed as FormatElevation shows it, so the units match the
					// display settings.
					vEnter(vBox("mElevation"), bcapp::Module1.FormatElevation(120.0));
					vEnter(vBox("mNameText"), "Cold Spring");
					// Several boxes are named mTextBox; the notes box is the one with a data
					// binding.
					TextBox vNotes = vDialog.Controls.Find("mTextBox", true).OfType<TextBox>().Single(aBox => aBox.DataBindings.Count > 0);
					TabControl vTabs = vDialog.Controls.OfType<TabControl>().Single();
					// The tab holding the notes is selected and messages pumped, so its binding is
					// live before the edit.
					vTabs.SelectedTab = vTabs.TabPages.Cast<TabPage>().Single(aPage => aPage.Contains(vNotes));
					Application.DoEvents();
					vEnter(vNotes, "fresh water");
					bcapp::UserItem_t vKept = bcapp::Module1.UserItemOf(vId);
					Assert.Equal("Cold Spring", bcapp::Module1.UserItemName(vId));
					// Compared to 0 decimal places, which allows for rounding in the unit
					// conversion.
					Assert.Equal(120.0, vKept.Altitude, 0);
					Assert.Equal("fresh water", vKept.Notes);
					// Closed, so the window opened next reads the waypoint afresh.
					ClosePropertiesWindow();
					// The mode chosen earlier shows by name after reopening under the new name.
					Assert.Equal("Symbol and Description", OpenProperties(vList, "Cold Spring").Controls.Find("mDisplayMode", true).Single().Text);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
				}
			});
		}

		/// <summary>A web link and a file link added with the Notes page's buttons are the waypoint's own and listed again on reopening.</summary>
		[Fact]
		public void AWaypointsNotesPageAddsAWebAndAFileLinkListedAgainOnReopening() {
			// The UI thread gets a WindowsForms synchronization context, so work posted to it runs
			// on this thread while DoEvents pumps; the link list below fills in that way.
			System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Linked", (bcapp::geo.Position_t*)&vPosition);
				string vFile = System.IO.Path.GetTempFileName();
				try {
					Form vDialog = OpenNotesPage(vList, "Linked");
					// Messages are pumped so the Notes page is laid out before its buttons are
					// clicked.
					Application.DoEvents();
					// The web link dialog is answered with the address typed into its result box
					// and OK.
					FileMenuTests.WithDialogs(() => ((Button)vDialog.Controls.Find("mWebLinkButton", true).Single()).PerformClick(), aForm => {
						aForm.Controls.Find("mResult", true).Single().Text = "www.example.com";
						aForm.DialogResult = DialogResult.OK;
						return false;
					});
					// The file dialog that opens is answered with the temporary file.
					FileMenuTests.WithDialogs(() => ((Button)vDialog.Controls.Find("mFileLinkButton", true).Single()).PerformClick(), aForm => FileMenuTests.AnswerFileDialog(aForm, vFile));
					Assert.Equal(new[] { "http://www.example.com/", vFile }, bcapp::Module1.UserItemOf(vId).Links);
					ClosePropertiesWindow();
					ListView vLinks = (ListView)OpenProperties(vList, "Linked").Controls.Find("mUserData", true).Single();
					// The reopened link list fills in later, so messages are pumped until it has
					// two items or 10 seconds pass.
					for (DateTime vEnd = DateTime.Now.AddSeconds(10); vLinks.Items.Count < 2 && DateTime.Now < vEnd; Application.DoEvents()) {
					}
					// The file link is listed by its file name only.
					Assert.Equal(new[] { "http://www.example.com/", System.IO.Path.GetFileName(vFile) }, vLinks.Items.Cast<ListViewItem>().Select(aItem => aItem.Text));
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
					System.IO.File.Delete(vFile);
				}
			});
		}

		/// <summary>A track's Notes page, shown after a geotagged photo's (no link list), shows its link list and its add buttons again.</summary>
		[Fact]
		public void ATracksNotesPageAfterAPhotosShowsItsLinksAndAddButtons() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				// The photo waypoint takes its name from the file, "Noted Photo".
				bcapp::Module1.CreatePhotoWaypointAtPosition((bcapp::geo.Position_t*)&vPosition, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Noted Photo.jpg"));
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Noted Track", new long[] { 0L, 1L << 20 });
				// Opens a row's Notes page and gives back which of the link list and its two add
				// buttons are visible.
				Func<string, string[]> vShown = aName => {
					Form vDialog = OpenNotesPage(vList, aName);
					Application.DoEvents();
					return new[] { "mUserData", "mFileLinkButton", "mWebLinkButton" }.Where(aControl => vDialog.Controls.Find(aControl, true).Single().Visible).ToArray();
				};
				try {
					// The photo's Notes page shows none of them.
					Assert.Empty(vShown("Noted Photo"));
					// The track's Notes page, opened next, shows all three again.
					Assert.Equal(new[] { "mUserData", "mFileLinkButton", "mWebLinkButton" }, vShown("Noted Track"));
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vId);
					// The photo waypoint is found by its name and erased.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Noted Photo"));
				}
			});
		}

		/// <summary>A double-click on the Notes page's link to a file hands the file on; one on a missing file's (greyed) link hands nothing on.</summary>
		[Fact]
		public void ANotesPageFileLinkHandsTheFileOnAndAMissingFileNothing() {
			// The UI thread gets a WindowsForms synchronization context, so work posted to it runs
			// while DoEvents pumps.
			System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Filed", (bcapp::geo.Position_t*)&vPosition);
				string vFile = System.IO.Path.GetTempFileName();
				try {
					// One link to the existing temporary file, and one to a path with ".missing"
					// added, which does not exist.
					WaypointTag_t.Waypoint(vId).Links = new List<string> { vFile, vFile + ".missing" };
					Form vDialog = OpenNotesPage(vList, "Filed");
					ListView vLinks = (ListView)vDialog.Controls.Find("mUserData", true).Single();
					// Messages are pumped until the list has both links, for at most 10 seconds.
					for (DateTime vEnd = DateTime.Now.AddSeconds(10); vLinks.Items.Count < 2 && DateTime.Now < vEnd; Application.DoEvents()) {
					}
					// Each link alone is selected and double-clicked, the items copied to an array
					// first so the loop does not depend on the live collection.
					foreach (ListViewItem vLink in vLinks.Items.Cast<ListViewItem>().ToArray()) {
						vLinks.SelectedIndices.Clear();
						vLink.Selected = true;
						Raise(vLinks, "OnDoubleClick", EventArgs.Empty);
					}
					// OpenUrl was answered true for the existing file and false for the missing
					// one.
					Assert.True(bcapp::EngineStandIn_t.Answer<bool>("OpenUrl", vFile));
					Assert.False(bcapp::EngineStandIn_t.Answer<bool>("OpenUrl", vFile + ".missing"));
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
					System.IO.File.Delete(vFile);
				}
			});
		}

		/// <summary>A file's address dropped as text on the Notes page's link list links that file.</summary>
		[Fact]
		public void AFilesAddressDroppedOnTheNotesPagesLinkListLinksThatFile() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Dropped", (bcapp::geo.Position_t*)&vPosition);
				string vFile = System.IO.Path.GetTempFileName();
				try {
					Form vDialog = OpenNotesPage(vList, "Dropped");
					ListView vLinks = (ListView)vDialog.Controls.Find("mUserData", true).Single();
					Application.DoEvents();
					Raise(vLinks, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.StringFormat, new Uri(vFile).AbsoluteUri), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
					Assert.Equal(new[] { vFile }, bcapp::Module1.UserItemOf(vId).Links);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
					System.IO.File.Delete(vFile);
				}
			});
		}

		/// <summary>The symbol drop-down's images, group by group.</summary>
		private static bcapp::NativeInterop.IndexedPictureBox_t[] SymbolImages(WaypointSymbolCombo_t aCombo) {
			// The picture boxes of every image group in the drop-down, in control order.
			return aCombo.Control.Controls.OfType<bcapp::NativeInterop.ImageGroup_t>().SelectMany(aGroup => aGroup.Controls.OfType<bcapp::NativeInterop.IndexedPictureBox_t>()).ToArray();
		}

		/// <summary>
		/// The Symbol drop-down offers every symbol's image in symbol order; a click picks one, which the
		/// waypoint keeps, the closed box and the data list show, and the drop-down shows picked on reopening.
		/// </summary>
		[Fact]
		public void AWaypointsSymbolIsPickedInTheDropDownKeptAndShownAgainOnReopening() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Marked", (bcapp::geo.Position_t*)&vPosition);
				try {
					WaypointSymbolCombo_t vSymbol = (WaypointSymbolCombo_t)OpenProperties(vList, "Marked").Controls.Find("mSymbol", true).Single();
					bcapp::NativeInterop.IndexedPictureBox_t[] vImages = SymbolImages(vSymbol);
					// The images are indexed from 1, in order.
					Assert.Equal(Enumerable.Range(1, vImages.Length), vImages.Select(aImage => aImage.Index));
					// A new waypoint has no symbol (-1).
					Assert.Equal(-1, vSymbol.ImageIndex);
					// The seventh image (array index 6) has index 7, so pressing it picks symbol
					// 7.
					Raise(vImages[6], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
					Assert.Equal((bcapp::gdb.Symbol_t)7, bcapp::Module1.UserItemOf(vId).Symbol);
					// Picking closes the drop-down.
					Assert.False(vSymbol.Control.Visible);
					ListViewItem vRow = vList.Items[Array.IndexOf(Listed(vList), "Marked")];
					// The data list's row shows the very same image object that GetSymbolImage
					// gives for symbol 7.
					Assert.Same(bcapp::Module1.GetSymbolImage((bcapp::gdb.Symbol_t)7), ((ImageSubItem_t)vRow.SubItems[0].Tag).Image);
					ClosePropertiesWindow();
					// Reopened, the box shows symbol 7 as picked.
					Assert.Equal(7, ((WaypointSymbolCombo_t)OpenProperties(vList, "Marked").Controls.Find("mSymbol", true).Single()).ImageIndex);
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
				}
			});
		}

		/// <summary>A waypoint's street, city and phone stay with it after a rename and reopening, and in the library's file.</summary>
		[Fact]
		public void AWaypointsAddressAndPhoneStayAfterARenameAndInTheLibrarysFile() {
			Assert.True(bcapp::Module1.CheckGfiDatabase(null));
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L;
				bcapp::gdb.WaypointId_t* vId = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Shop", (bcapp::geo.Position_t*)&vPosition);
				// The fields and their values run in parallel, index by index.
				string[] vFields = { "mStreet", "mCity", "mPhone" }, vValues = { "1 Elm Street", "Portland", "555 0100" };
				try {
					Form vDialog = OpenProperties(vList, "Shop");
					for (int vIndex = 0; vIndex < vFields.Length; vIndex++) {
						// Text alone is set, with no validation raised; the address fields are
						// written on every change.
						vDialog.Controls.Find(vFields[vIndex], true).Single().Text = vValues[vIndex];
					}
					TextBox vName = (TextBox)vDialog.Controls.Find("mNameText", true).Single();
					vName.Text = "Corner Shop";
					// The rename is written when Validating is raised.
					Raise(vName, "OnValidating", new System.ComponentModel.CancelEventArgs());
					ClosePropertiesWindow();
					vDialog = OpenProperties(vList, "Corner Shop");
					Assert.Equal(vValues, vFields.Select(aField => vDialog.Controls.Find(aField, true).Single().Text));
					// The library's file is read into a database of its own, apart from the
					// running store.
					bcapp::gdb.Database_t* vRead = bcapp::Module1.ReadGpxDatabase(System.IO.Path.Combine(bcapp::Module1.GetAppDataPath(), "Library.gpx"));
					// The waypoint under its new name in that file; Single throws unless exactly
					// one waypoint has it.
					bcapp::UserItem_t vKept = bcapp::Module1.UserTable("Waypoints", vRead).Keys.Select(aId => bcapp::Module1.UserItemOf((void*)aId)).Single(aItem => bcapp::Module1.UserItemName((void*)aItem.Id) == "Corner Shop");
					Assert.Equal(vValues, new[] { vKept.Street, vKept.City, vKept.Phone });
				}
				finally {
					ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vId);
				}
			});
		}

		/// <summary>Several waypoints open together on the bulk page, and an edited elevation reaches each.</summary>
		[Fact]
		public void SeveralSelectedWaypointsOpenTogetherAndAnEditedElevationReachesEach() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				long vPosition = 0L, vOther = 1L << 20;
				bcapp::gdb.WaypointId_t* vEast = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "East", (bcapp::geo.Position_t*)&vPosition);
				// West has another position, so the bulk page shows no single position.
				bcapp::gdb.WaypointId_t* vWest = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "West", (bcapp::geo.Position_t*)&vOther);
				try {
					// East is opened alone, then West is added to the selection; the window
					// follows the selection and is titled "2 selected".
					OpenProperties(vList, "East");
					vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "West"));
					Form vDialog = Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == "2 selected");
					Control vTab = vDialog.Controls.Find("BulkEditWaypointPropertiesTab_t", true).Single();
					Func<string, TextBox> vBox = aName => (TextBox)vTab.Controls.Find(aName, true).Single();
					// Both names are shown joined by ", "; they are sorted because their order is
					// not fixed.
					Assert.Equal(new[] { "East", "West" }, vBox("mNameText").Text.Split(new[] { ", " }, StringSplitOptions.None).OrderBy(aName => aName));
					Assert.Equal("(multiple values)", vBox("mPosition").Text);
					// The whole Symbol box, its arrow too, and the Display Mode label show beside the page's scroll bar.
					Control vPage = vTab.Controls.Find("theOuterLayout", true).Single(), vSymbol = vTab.Controls.Find("mSymbol", true).Single(), vLabel = vTab.Controls.Find("theDisplayModeLabel", true).Single();
					// The Symbol box ends left of where the page's vertical scroll bar stands, and
					// so does the Display Mode label.
					Assert.True(vPage.RectangleToClient(vSymbol.RectangleToScreen(vSymbol.ClientRectangle)).Right <= vPage.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
					Assert.True(vPage.RectangleToClient(vLabel.RectangleToScreen(vLabel.ClientRectangle)).Right <= vPage.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
					vBox("mElevation").Text = bcapp::Module1.FormatElevation(300.0);
					// Validating writes the elevation to every selected waypoint.
					Raise(vBox("mElevation"), "OnValidating", new System.ComponentModel.CancelEventArgs());
					Assert.Equal(300.0, bcapp::Module1.UserItemOf(vEast).Altitude, 0);
					Assert.Equal(300.0, bcapp::Module1.UserItemOf(vWest).Altitude, 0);
					// A symbol picked in the drop-down reaches each.
					Raise(SymbolImages((WaypointSymbolCombo_t)vTab.Controls.Find("mSymbol", true).Single())[4], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
					// The fifth image (array index 4) has index 5, so both waypoints get symbol 5.
					Assert.Equal(new[] { (bcapp::gdb.Symbol_t)5, (bcapp::gdb.Symbol_t)5 }, new[] { bcapp::Module1.UserItemOf(vEast).Symbol, bcapp::Module1.UserItemOf(vWest).Symbol });
				}
				finally {
					ClosePropertiesWindow();
					// The selection is cleared before the two waypoints it holds are erased.
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vEast);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vWest);
				}
			});
		}
	}
}
