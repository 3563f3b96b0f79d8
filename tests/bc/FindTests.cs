/*
 * Drives the main window's search features through their own controls and menus and checks what
 * each click changes: the find controller, the find pane, the map centre, the selection and the
 * library. Each test runs inside LibraryListsTests.WithMainWindow, which opens the window and
 * later erases library items left behind and closes the program's windows. FirstUserDataResult
 * searches and returns the top results panel with its first user data row. Items a test inserts
 * are also erased in its own finally blocks, so later tests in the shared AppLifeCycle collection
 * meet the same library. Positions are packed into a long (latitude in the low 32 bits) and passed
 * to the native calls by pointer.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The find box, the Find menu and the find pane of the main window as the program starts them
	/// (run under Xvfb), and Locate Coordinates. No map product is installed, so the map finders
	/// find nothing.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class FindTests {
		/// <summary>
		/// Searches the whole control tree below aParent. Single throws when the name matches no
		/// control or several, so a renamed or duplicated control fails here rather than in a later
		/// cast.
		/// </summary>
		private static T Find<T>(Control aParent, string aName) where T : Control {
			return (T)aParent.Controls.Find(aName, true).Single();
		}

		/// <summary>
		/// The Find menu is picked by its type among the strip's top items. Its items are then
		/// taken by name, and the indexer gives null for an unknown name, so the caller's
		/// PerformClick would throw.
		/// </summary>
		private static ToolStripItem FindMenuItem(MainForm_t aMainForm, string aName) {
			ToolStripMenuItem vFindMenu = aMainForm.MainMenuStrip.Items.OfType<FindMenu_t>().Single();
			return vFindMenu.DropDownItems[aName];
		}

		/// <summary>The find box searches aText; the first user data result, in the top results panel (aPanel).</summary>
		private static FindResultListItem_t FirstUserDataResult(MainForm_t aMainForm, string aText, out FindTopResultsPanel_t aPanel) {
			Find<ComboBox>(aMainForm, "mComboBox").Text = aText;
			Find<Button>(aMainForm, "mSearchButton").PerformClick();
			// After a search, the results panel is the only control in the splitter's second pane,
			// so index 0 is that panel.
			aPanel = (FindTopResultsPanel_t)Find<SplitContainer>(aMainForm, "mContentFindSplitter").Panel2.Controls[0];
			// The cast to FindResultListItem_t fails when nothing was found, because the section
			// then holds a single FindResultEmptyListItem_t instead.
			return (FindResultListItem_t)((FindResultHeader_t)aPanel.ListForSearchType(SearchType_t.eUserData)).DataPanel.Controls[0];
		}

		/// <summary>
		/// Reads the form's private mPositionParseSuccess flag, which records whether the last
		/// Recenter click could parse the text.
		/// </summary>
		private static bool ParseSucceeded(RecenterForm_t aForm) {
			return (bool)typeof(RecenterForm_t).GetField("mPositionParseSuccess", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(aForm);
		}

		[Fact]
		public void TheFindBoxSearchesItsTextForTheTopResultsAndEachMapSearchTypeSaysItFoundNothing() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				SplitContainer vSplitter = Find<SplitContainer>(aMainForm, "mContentFindSplitter");
				// Before any search, the find pane's half of the splitter is collapsed.
				Assert.True(vSplitter.Panel2Collapsed);

				// The surrounding spaces are trimmed before the search runs: the Find answer
				// checked below holds "lake" alone.
				Find<ComboBox>(aMainForm, "mComboBox").Text = " lake ";
				Find<Button>(aMainForm, "mSearchButton").PerformClick();

				Assert.False(vSplitter.Panel2Collapsed);
				FindTopResultsPanel_t vPanel = Assert.IsType<FindTopResultsPanel_t>(vSplitter.Panel2.Controls[0]);
				Assert.Equal(FindViewType_t.eTop, bcapp::Module1.GetFindController().FindViewType);
				Assert.Equal(new object[] { null, "lake" }, bcapp::EngineStandIn_t.Answer<object[]>("Find", null));
				FindResultHeader_t vPoints = (FindResultHeader_t)vPanel.ListForSearchType(SearchType_t.ePoint);
				// With no map product, the points section holds exactly one row: the empty result
				// item.
				Assert.IsType<FindResultEmptyListItem_t>(Assert.Single(vPoints.DataPanel.Controls.Cast<Control>()));

				// The search type buttons hide and show their sections.
				vPanel.PoiButton.PerformClick();
				// The POI button toggles the points section: the first click hides it, the second
				// shows it again.
				Assert.False(vPoints.Visible);
				vPanel.PoiButton.PerformClick();
				Assert.True(vPoints.Visible);
			});
		}

		[Fact]
		public void ASearchThatFindsNothingShowsTheFindersHelpMessageInItsSection() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Find<ComboBox>(aMainForm, "mComboBox").Text = "lake";
				Find<Button>(aMainForm, "mSearchButton").PerformClick();

				FindTopResultsPanel_t vPanel = (FindTopResultsPanel_t)Find<SplitContainer>(aMainForm, "mContentFindSplitter").Panel2.Controls[0];
				FindResultHeader_t vPoints = (FindResultHeader_t)vPanel.ListForSearchType(SearchType_t.ePoint);
				Control vItem = Assert.IsType<FindResultEmptyListItem_t>(Assert.Single(vPoints.DataPanel.Controls.Cast<Control>()));
				// The empty item's label shows the same text that GetFindHelpMessage returns for
				// the section's search type.
				Assert.Equal(bcapp::Module1.GetFindHelpMessage(SearchType_t.ePoint), Find<Label>(vItem, "mMessageLabel").Text);
			});
		}

		/// <summary>While the trip planner's gate refuses, Start Trip From Here and To Here on a route's result show its message and make no waypoint.</summary>
		[Fact]
		public unsafe void StartTripFromOrToHereOnARoutesResultMakesNoWaypointWhileThePlannersGateRefuses() {
			// The start-up check opens the library's file, written from then on as its items change.
			Assert.True(bcapp::Module1.CheckGfiDatabase(null));
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// High half 45, low half 7. The route's second point lies 1000 units further in
				// the low half.
				long vPosition = (45L << 32) | 7L;
				bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Gate Ridge", new[] { vPosition, vPosition + 1000 });
				FindTopResultsPanel_t vPanel;
				FindResultListItem_t vItem = FirstUserDataResult(aMainForm, "gate ridge", out vPanel);
				Assert.Equal(UserDataKey_t.Type_t.eRoute, ((UserResult_t)vItem.Tag).Key.Type);
				vItem.IsSelected = true;

				// The waypoint names are read again on each call, so comparing the before and
				// after lists shows whether a click added a waypoint.
				Func<string[]> vWaypoints = () => bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.Select(aId => bcapp::Module1.UserItemName((void*)aId)).ToArray();
				string[] vBefore = vWaypoints();
				// The library file's text is kept so the test can show that the refused starts
				// write nothing to it.
				string vFile = System.IO.Path.Combine(bcapp::Module1.GetAppDataPath(), "Library.gpx");
				string vWritten = System.IO.File.ReadAllText(vFile);
				// One message is expected for each of the two menu items.
				Assert.Equal(2, MapToolsTests.PurchaseMessagesShownBy(() => {
					// Each from the result's menu, opened on it as a right click opens it.
					foreach (ToolStripMenuItem vStart in new[] { vPanel.StartTripFromHereMenuItem, vPanel.StartTripToHereMenuItem }) {
						vPanel.ResultsContextMenu.Show(vItem, new System.Drawing.Point(5, 5));
						// PerformClick does nothing on a disabled or unavailable item, so this
						// check stops a silent no-op from passing as a refusal.
						Assert.True(vStart.Visible && vStart.Enabled);
						vStart.PerformClick();
						// The menu is closed after each item so that the next round opens it again
						// on the row.
						vPanel.ResultsContextMenu.Close();
					}
				}));
				Assert.Equal(vBefore, vWaypoints());
				Assert.Equal(vWritten, System.IO.File.ReadAllText(vFile));
			});
		}

		[Fact]
		public unsafe void TheFindBoxListsTheLibraryItemsNamedLikeItsTextBestFirstAndChoosingOneSelectsIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				long vPosition = (45L << 32) | 7L;
				// All three waypoints share one position. "Summit Camp" does not hold the search
				// text, so only the other two should be listed.
				IntPtr[] vIds = { (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Lake Trailhead", (bcapp::geo.Position_t*)&vPosition),
					(IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Summit Camp", (bcapp::geo.Position_t*)&vPosition),
					(IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Trailhead", (bcapp::geo.Position_t*)&vPosition) };
				try {
					Find<ComboBox>(aMainForm, "mComboBox").Text = "trailhead";
					Find<Button>(aMainForm, "mSearchButton").PerformClick();

					FindTopResultsPanel_t vPanel = (FindTopResultsPanel_t)Find<SplitContainer>(aMainForm, "mContentFindSplitter").Panel2.Controls[0];
					FindResultHeader_t vUserData = (FindResultHeader_t)vPanel.ListForSearchType(SearchType_t.eUserData);
					// Best first: the name as typed, then the one that holds it.
					Assert.Equal(new[] { "Trailhead", "Lake Trailhead" }, vUserData.DataPanel.Controls.Cast<Control>().Select(aRow => ((UserResult_t)aRow.Tag).Name));
					// Index 1 is "Lake Trailhead", given the order checked just above.
					FindResultListItem_t vItem = (FindResultListItem_t)vUserData.DataPanel.Controls[1];
					UserResult_t vResult = (UserResult_t)vItem.Tag;

					vItem.IsSelected = true;
					// Selecting the row makes its result the controller's selected result, and
					// that waypoint alone goes into the program's selection.
					Assert.Same(vResult, bcapp::Module1.GetFindController().SelectedResult);
					Selection_t vSelection = bcapp::Module1.GetSelection();
					Assert.Equal(new[] { "Lake Trailhead" }, bcapp::Module1.UserTable("Waypoints", vSelection.Wpts()).Keys.Select(aId => bcapp::Module1.UserItemName((void*)aId)));

					// Print goes as File > Print goes: no printer is installed here, and the program says so.
					List<string> vMessages = new List<string>();
					// WithDialogs runs the click and passes each dialog to the callback, which
					// records its title and closes it. Exactly one dialog, titled "Print", is
					// expected.
					FileMenuTests.WithDialogs(() => vPanel.PrintMenuItem.PerformClick(), aForm => { vMessages.Add(aForm.Text); aForm.Close(); return true; });
					Assert.Equal(new[] { "Print" }, vMessages);

					// The result's menu (the top results list's own) acts on it: Show On Map centres the
					// map there and Create Waypoint makes a waypoint there.
					Assert.Same(vPanel.ResultsContextMenu, vPanel.Controls.Find("mResultsList", true).Single().ContextMenuStrip);
					// Show On Map acts on the selected result and centres the map on the
					// waypoint's position.
					vPanel.ShowOnMapMenuItem.PerformClick();
					long vCenter;
					bcapp::Module1.GetMapCenter((bcapp::geo.Position_t*)&vCenter);
					Assert.Equal(vPosition, vCenter);
					// The keys are taken before the click, so the new waypoint is the only key
					// missing from this set.
					HashSet<IntPtr> vBefore = new HashSet<IntPtr>(bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys);
					vPanel.CreateWaypointMenuItem.PerformClick();
					IntPtr vMade = bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.Single(aId => !vBefore.Contains(aId));
					Assert.Equal(vPosition, bcapp::Module1.UserItemOf((void*)vMade).Position);
					// The waypoint made here is erased at once, because the finally below erases
					// only the three inserted ones.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vMade);
					vSelection.Clear();
				}
				finally {
					// These run even when an assertion fails, so no later search finds these
					// names.
					foreach (IntPtr vId in vIds) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
					}
				}
			});
		}

		[Fact]
		public unsafe void AFoundItemsOpenShowsItsBalloonWithMoreInfoAloneWhichOpensItsProperties() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				long vPosition = (45L << 32) | 7L;
				IntPtr vId = (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Lookout", (bcapp::geo.Position_t*)&vPosition);
				try {
					FindTopResultsPanel_t vPanel;
					FindResultListItem_t vItem = FirstUserDataResult(aMainForm, "lookout", out vPanel);
					vItem.IsSelected = true;
					// Clearing the selection here lets the check after the properties window show
					// that More Info put the waypoint back into the selection.
					bcapp::Module1.GetSelection().Clear();

					// Open (the menu's More Info) shows the result's balloon over the map, with More Info alone.
					vPanel.MoreInfoMenuItem.PerformClick();
					TextBalloonPanel_t vBalloon = bcapp::Module1.GetMapView().Controls.OfType<TextBalloonPanel_t>().Single();
					Assert.Equal(new[] { "mMoreInfoButton" }, vBalloon.ActionButtons.Controls.Cast<Control>().Where(aButton => aButton.Visible).Select(aButton => aButton.Name));
					// Another test may have left the properties window suspended: it follows the active data again.
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					vBalloon.ActionButtons.MoreInfoButton.PerformClick();
					// Exactly one open window must carry the waypoint's name as its title: the
					// properties window.
					Assert.Single(Application.OpenForms.Cast<Form>(), aForm => aForm.Text == "Lookout");
					LibraryDataTests.ClosePropertiesWindow();
					Assert.Equal(new[] { vId }, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.GetSelection().Wpts()).Keys);
					bcapp::Module1.GetSelection().Clear();

					// The result made non-selectable leaves the selection, in its unselected colour.
					vItem.IsSelectable = false;
					Assert.False(vItem.IsSelected);
					Assert.Equal(vItem.NonSelectedColor, vItem.BackColor);
				}
				finally {
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
				}
			});
		}

		[Fact]
		public unsafe void FindMenuSearchesOpenTheirPanelsEndInNoResultsRefreshAndStopSearchCloses() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				SplitContainer vSplitter = Find<SplitContainer>(aMainForm, "mContentFindSplitter");
				FindController_t vController = bcapp::Module1.GetFindController();
				// A result is set beforehand so the test can show that the menu search clears it.
				vController.SelectedResult = new TrailResult_t(null);
				FindMenuItem(aMainForm, "mFindAddressesMenuItem").PerformClick();
				Assert.Null(vController.SelectedResult);
				// Searches started from the menu use the detailed view, not the top results view.
				Assert.Equal(FindViewType_t.eDetailed, vController.FindViewType);
				FindResultsPanel_t vPanel = Assert.IsType<FindResultsPanel_t>(vSplitter.Panel2.Controls[0]);
				Assert.IsType<FindResultEmptyListItem_t>(Assert.Single(vPanel.FancyViewPanel.Controls.Cast<Control>()));

				FindMenuItem(aMainForm, "mFindAdvancedMenuItem").PerformClick();
				Assert.IsType<FindAdvancedPanel_t>(vSplitter.Panel2.Controls[0]);

				FindMenuItem(aMainForm, "mFindPoisMenuItem").PerformClick();
				// Choosing POIs after Advanced brings back the same results panel instance; no new
				// panel is made.
				Assert.Same(vPanel, vSplitter.Panel2.Controls[0]);
				// After Keep with nulls, the "Find" answer stays null until a search runs, as the
				// Find Near test shows. The value read after Refresh therefore comes from the
				// refresh alone.
				bcapp::EngineStandIn_t.Keep("Find", null, null);
				FindMenuItem(aMainForm, "mRefreshFindResultsMenuItem").PerformClick();
				// Refresh reruns the last menu search, the POI one, so the one filter it passes
				// has the ePoint search type.
				Assert.Equal(SearchType_t.ePoint, bcapp::EngineStandIn_t.Answer<object[]>("Find", null).OfType<FindFilter_t>().Single().SearchType);
				Assert.IsType<FindResultEmptyListItem_t>(Assert.Single(vPanel.FancyViewPanel.Controls.Cast<Control>()));

				vController.SelectedResult = new TrailResult_t(null);
				// Stop Search collapses the pane and clears the selected result, and leaves no
				// "Find" answer behind.
				FindMenuItem(aMainForm, "mStopSearchMenuItem").PerformClick();
				Assert.True(vSplitter.Panel2Collapsed);
				Assert.Null(vController.SelectedResult);
				Assert.Null(bcapp::EngineStandIn_t.Answer<object[]>("Find", null));

				// Refresh after a Find Nearest runs the top results for the trimmed text again.
				vController.SearchText = "  lake ";
				FindMenuItem(aMainForm, "mFindNearestMenuItem").PerformClick();
				bcapp::EngineStandIn_t.Keep("Find", null, null);
				FindMenuItem(aMainForm, "mRefreshFindResultsMenuItem").PerformClick();
				Assert.Equal(new object[] { null, "lake" }, bcapp::EngineStandIn_t.Answer<object[]>("Find", null));
				Assert.Equal(FindViewType_t.eTop, vController.FindViewType);
			});
		}

		[Fact]
		public void FindNearUserDataWithoutAnActiveWaypointDoesNothing() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::EngineStandIn_t.Keep("Find", null, null);
				// With no active waypoint, this item starts no search: the answer stays null and
				// the pane stays collapsed.
				FindMenuItem(aMainForm, "mFindNearUserDataMenuItem").PerformClick();
				Assert.Null(bcapp::EngineStandIn_t.Answer<object[]>("Find", null));
				Assert.True(Find<SplitContainer>(aMainForm, "mContentFindSplitter").Panel2Collapsed);
			});
		}

		[Fact]
		public unsafe void LocateCoordinatesRecentresOnAPositionAndRefusesOtherText() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FindMenuItem(aMainForm, "mLocateCoordinatesMenuItem").PerformClick();
				// Single fails if the form did not open, or if an earlier test left one open.
				RecenterForm_t vForm = Application.OpenForms.OfType<RecenterForm_t>().Single();
				TextBox vText = Find<TextBox>(vForm, "mPositionText");
				Button vRecenter = Find<Button>(vForm, "mRecenterButton");

				// Degrees and decimal minutes: N45 30.000 is 45.5 degrees, and W122 40.000 is
				// -(122 + 40/60), about -122.6667 degrees.
				vText.Text = "N45 30.000 W122 40.000";
				vRecenter.PerformClick();
				Assert.True(ParseSucceeded(vForm));
				long vCenter;
				bcapp::Module1.GetMapCenter((bcapp::geo.Position_t*)&vCenter);
				// Semicircles (2^31 to 180 degrees), latitude in the low half.
				Assert.Equal((int)Math.Round(45.5 * 2147483648.0 / 180), (int)vCenter);
				// The longitude sits in the high 32 bits. Worked through: 45.5 × 2^31 / 180 rounds
				// to 542,836,144, and -122.6667 × 2^31 / 180 is about -1,463,470,338.
				Assert.Equal((int)Math.Round(-(122 + 40 / 60.0) * 2147483648.0 / 180), (int)(vCenter >> 32));

				vText.Text = "not a position";
				vRecenter.PerformClick();
				// Text that does not parse leaves the flag false, and the map centre stays where
				// the first click put it.
				Assert.False(ParseSucceeded(vForm));
				long vAfter;
				bcapp::Module1.GetMapCenter((bcapp::geo.Position_t*)&vAfter);
				Assert.Equal(vCenter, vAfter);
			});
		}

		/// <summary>Options > Units offers the position format and datum in use; Locate Coordinates' local grid shows and takes positions in that format.</summary>
		[Fact]
		public unsafe void TheLocalGridIsThePositionFormatInUseInUnitsAndLocateCoordinates() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// Edit > Options, its Units page (which the dialogs after this one open on) and Cancel.
				System.Reflection.FieldInfo vPageKept = typeof(OptionsForm_t).GetField("mPreviousSelectedKey", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
				object vPage = vPageKept.GetValue(null);
				string[] vShown = null;
				// The Options dialog is modal, so the click below blocks. The timer's ticks run
				// inside the dialog's loop: they open the Units page, read its values and press
				// Cancel, which ends the loop.
				using (Timer vTimer = new Timer { Interval = 100 }) {
					vTimer.Tick += delegate {
						foreach (OptionsForm_t vOptions in Application.OpenForms.OfType<OptionsForm_t>().ToArray()) {
							UnitsOptionPanel_t vUnits = Find<UnitsOptionPanel_t>(vOptions, "UnitsOptionPanel_t");
							// The Units page's button is the "theButton" whose text matches the
							// Units panel's text.
							vOptions.Controls.Find("theButton", true).OfType<Button>().Single(aButton => aButton.Text == vUnits.Text).PerformClick();
							vShown = new[] { vUnits.Visible.ToString(), Find<ComboBox>(vUnits, "mGridCombo").Text, Find<ComboBox>(vUnits, "mDatumCombo").Text };
							Find<Button>(vOptions, "mCancelButton").PerformClick();
						}
					};
					vTimer.Start();
					((ToolStripMenuItem)aMainForm.MainMenuStrip.Items["mEditMenu"]).DropDownItems["mOptionsMenuItem"].PerformClick();
				}
				vPageKept.SetValue(null, vPage);
				// Expected: the Units panel visible, degrees and decimal minutes as the grid, and
				// WGS 84 as the datum.
				Assert.Equal(new[] { "True", "hddd\u00b0mm.mmm'", "WGS 84" }, vShown);
				FindMenuItem(aMainForm, "mLocateCoordinatesMenuItem").PerformClick();
				RecenterForm_t vForm = Application.OpenForms.OfType<RecenterForm_t>().Single();
				System.Reflection.BindingFlags vPrivate = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				typeof(RecenterForm_t).GetMethod("HandleUseLocalGridSettings", vPrivate).Invoke(vForm, new object[] { null, EventArgs.Empty });
				try {
					TextBox vText = Find<TextBox>(vForm, "mPositionText");
					// With the local grid on, the text box shows the form's position formatted by
					// the geo settings in use.
					Assert.Equal(bcapp::Module1.FormatPositionWithGeoSettings(vForm.Position), vText.Text);
					vText.Text = "S12 15.000 E030 00.000";
					Find<Button>(vForm, "mRecenterButton").PerformClick();
					Assert.True(ParseSucceeded(vForm));
					// Round trip: the parsed position formats back to exactly the text that was
					// typed.
					Assert.Equal("S12 15.000 E030 00.000", bcapp::Module1.FormatPositionWithGeoSettings(vForm.Position));
				}
				finally {
					// Switching back to the global grid settings even after a failure keeps later
					// Locate Coordinates tests parsing as before.
					typeof(RecenterForm_t).GetMethod("HandleUseGlobalGridSettings", vPrivate).Invoke(vForm, new object[] { null, EventArgs.Empty });
				}
			});
		}

		/// <summary>A found route stands at its first point: its balloon (Open on its result) stands there on the map, Show On Map centres the map there and the balloon follows.</summary>
		[Fact]
		public unsafe void ARoutesResultAndItsBalloonStandAtTheRoutesFirstPoint() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// High half 2^28, low half 2^27; in semicircles that is 22.5 degrees of longitude
				// and 11.25 degrees of latitude. The route's second point differs, so only its
				// first point decides where the result stands.
				long vFirst = (1L << 28 << 32) | (1L << 27);
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Ridge Run", new long[] { vFirst, 1L << 20 });
				try {
					FindTopResultsPanel_t vPanel;
					FirstUserDataResult(aMainForm, "ridge run", out vPanel).IsSelected = true;
					vPanel.MoreInfoMenuItem.PerformClick();
					MapView_t vView = bcapp::Module1.GetMapView();
					TextBalloonPanel_t vBalloon = vView.Controls.OfType<TextBalloonPanel_t>().Single();
					PositionTag_t vTag = new PositionTag_t((bcapp::geo.Position_t*)&vFirst);
					// The first point's screen position is worked out again on each call, because
					// it moves when the map recentres.
					Func<System.Drawing.Point> vFirstOnScreen = () => System.Drawing.Point.Round(bcapp::Module1.PositionToScreen((bcapp::MapDisplay.NearestSearchIntf_t*)vView.Display(), vTag.NativePosition));
					Assert.Equal(vFirstOnScreen(), vBalloon.Location);
					System.Drawing.Point vBefore = vBalloon.Location;
					vPanel.ShowOnMapMenuItem.PerformClick();
					// Pumps messages for up to 20 seconds until the balloon moves, so the map can
					// redraw and the balloon can follow. If the balloon never moves, the asserts
					// below fail.
					for (DateTime vUntil = DateTime.Now.AddSeconds(20); vBalloon.Location == vBefore && DateTime.Now < vUntil; ) {
						Application.DoEvents();
					}
					long vCenter;
					bcapp::Module1.GetMapCenter((bcapp::geo.Position_t*)&vCenter);
					Assert.Equal(vFirst, vCenter);
					// The first point has moved on screen, and the balloon now stands at its new
					// place.
					Assert.NotEqual(vBefore, vFirstOnScreen());
					Assert.Equal(vFirstOnScreen(), vBalloon.Location);
					// The balloon is removed and the selection cleared, so neither is left for
					// later tests.
					bcapp::Module1.GetBalloonManager().RemoveControl(vBalloon);
					bcapp::Module1.GetSelection().Clear();
				}
				finally {
					// The route is erased even when an assertion fails, so later searches for
					// "ridge run" find nothing.
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vId);
				}
			});
		}
	}
}
