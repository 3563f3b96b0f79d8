/*
 * Drives the main window's map view with mouse and key events raised through reflection and with
 * menu clicks. It then checks the library tables, the display's centre, zoom and bearing, the
 * status bar and the written Library.gpx. View and Display find the map control and its display
 * view, and Click searches the main menu recursively with Find. Mouse, Press and Escape call
 * Control's protected handlers, so no real input or pointer is needed. At turns a view pixel into
 * the packed long position the library stores, so expected points compare directly with item
 * points. Each fact snapshots a table's keys before acting, finds the new items by difference and
 * erases them afterwards.
 */
extern alias bcapp;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using NetTopologySuite.IO;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The main window's 2D map view and its tools, as the program starts them: the menus choose a
	/// tool, the mouse acts on the view, and the view's display (the engine stand-in's) keeps the
	/// centre, zoom level and bearing that the tools change.
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class MapToolsTests {
		/// <summary>
		/// Find searches every descendant. Single throws if the window holds no control named
		/// mMapView2d or more than one, so a renamed or duplicated view fails every fact here at
		/// once.
		/// </summary>
		private static MapView2d_t View(MainForm_t aMainForm) {
			return (MapView2d_t)aMainForm.Controls.Find("mMapView2d", true).Single();
		}

		private static bcapp::DisplayView_t Display(MainForm_t aMainForm) {
			// Module1.ViewOf turns the control's Display() handle into the DisplayView_t. The
			// facts read and set Latitude, Longitude, ZoomLevel, Bearing, Size and DegreesPerPixel
			// on it.
			return bcapp::Module1.ViewOf(View(aMainForm).Display());
		}

		private static ToolStripMenuItem Item(MainForm_t aMainForm, string aItemName) {
			// Asks Find of each top-level menu in turn and takes the first hit. First throws if no
			// menu holds the name, so a missing item fails at once instead of yielding null.
			return aMainForm.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Select(aMenu => Find(aMenu, aItemName)).First(aFound => aFound != null);
		}

		private static void Click(MainForm_t aMainForm, string aItemName) {
			// Runs the item's Click handlers as a user's menu choice would, which is how every
			// fact here chooses a tool or command.
			Item(aMainForm, aItemName).PerformClick();
		}

		private static ToolStripMenuItem Find(ToolStripMenuItem aMenu, string aName) {
			// Depth-first: a menu whose own name matches is answered before its drop-down items
			// are searched. OfType skips separators and other non-menu items. The result is null
			// when neither this item nor any descendant matches.
			if (aMenu.Name == aName) {
				return aMenu;
			}
			return aMenu.DropDownItems.OfType<ToolStripMenuItem>().Select(aItem => Find(aItem, aName)).FirstOrDefault(aFound => aFound != null);
		}

		/// <summary>Raises the view's mouse event ("MouseDown", "MouseMove", "MouseUp", "MouseWheel") as the pointer would.</summary>
		private static void Mouse(Control aView, string aEvent, int aX, int aY, int aDelta = 0, MouseButtons aButton = MouseButtons.Left) {
			// Looks up the protected On + aEvent method on Control and invokes it, so the handlers
			// the view subscribed run without a real pointer or message loop. Clicks is always 1.
			// The delta carries the wheel notches: 120 is one step in and -120 is one step out.
			typeof(Control).GetMethod("On" + aEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aView, new object[] { new MouseEventArgs(aButton, 1, aX, aY, aDelta) });
		}

		private static void Press(Control aView, int aX, int aY) {
			// The move comes first so a tool that tracks the pointer from moves has the spot
			// before the press. The down and up at the same point then make a click with no drag.
			Mouse(aView, "MouseMove", aX, aY);
			Mouse(aView, "MouseDown", aX, aY);
			Mouse(aView, "MouseUp", aX, aY);
		}

		/// <summary>Escape ends the drawing under way (what was drawn is kept).</summary>
		private static void Escape(Control aView) {
			// Only the key-up is raised. The measure fact raises the key-down for Escape instead.
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aView, new object[] { new KeyEventArgs(Keys.Escape) });
		}

		private static Dictionary<System.IntPtr, System.IntPtr> Library(string aTable) {
			// Answers the named user table of the store's database as handle pairs. Only the keys
			// are used, as item handles to compare before and after an action and to pass to
			// UserItemOf and EraseItem. It is called afresh each time so that items made since are
			// seen.
			return bcapp::Module1.UserTable(aTable, bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()));
		}

		[Fact]
		public void TheWaypointToolMakesAWaypointAtTheClickedPositionThatTheDataListShows() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				// Fixing the centre gives known expectations: a press 10 pixels right of centre
				// should land on this latitude and 10 pixels' worth of degrees east of this
				// longitude.
				vDisplay.Latitude = 38.5;
				vDisplay.Longitude = -94.25;
				// The keys are snapshotted before the tool runs so the one new waypoint can be
				// told apart from those already in the library.
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Waypoints").Keys);
				FolderDataList_t vDataList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				// The count before the action, so the new waypoint can be seen reaching the data
				// list as one more entry.
				int vListed = vDataList.DataCache.Count;

				Click(aMainForm, "mWaypointToolMenuItem");
				// Integer halves of the size give the centre pixel, and the press lands 10 pixels
				// right of it. With a width of 800 that is x = 410.
				Press(vView, vDisplay.Size.Width / 2 + 10, vDisplay.Size.Height / 2);

				System.IntPtr vId = Library("Waypoints").Keys.Single(aId => !vBefore.Contains(aId));
				// The position is a packed long. Its address is reinterpreted as a Position_t
				// pointer so LatitudeOf and LongitudeOf can read it back.
				long vPosition = bcapp::Module1.UserItemOf((void*)vId).Position;
				Assert.Equal(38.5, bcapp::DisplayView_t.LatitudeOf((bcapp::geo.Position_t*)&vPosition), 4);
				// East of centre by 10 × DegreesPerPixel: at 0.001 degrees per pixel that is
				// -94.24. Precision 4 compares after rounding to four decimals.
				Assert.Equal(-94.25 + 10 * vDisplay.DegreesPerPixel, bcapp::DisplayView_t.LongitudeOf((bcapp::geo.Position_t*)&vPosition), 4);
				Assert.Equal(vListed + 1, vDataList.DataCache.Count);
				// The waypoint is erased at the end, so the library holds the same waypoints as
				// before the fact.
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
			});
		}

		private static IEnumerable<ListBox> ListBoxes(Control aParent) {
			// Walks every descendant depth-first, yielding each ListBox and still descending into
			// it.
			return aParent.Controls.Cast<Control>().SelectMany(aChild => (aChild is ListBox ? new[] { (ListBox)aChild } : new ListBox[0]).Concat(ListBoxes(aChild)));
		}

		[Fact]
		public void TheMapsClickListNamesTheWaypointClickedAndPickingItShowsItsProperties() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				int vX = vDisplay.Size.Width / 2, vY = vDisplay.Size.Height / 2;
				long vAt = At(vDisplay, vX + 3, vY);
				// The waypoint sits 3 pixels right of the pixel that will be clicked, so a click
				// at the centre falls on it.
				System.IntPtr vId = (System.IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Clicked spring", (bcapp::geo.Position_t*)&vAt);
				try {
					// Another test may have left the properties window suspended: it follows the active data again.
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					// A click of the pan tool (another test may have left another tool chosen) where the pointer rests, then another on the same spot, opens the list.
					Click(aMainForm, "mPanToolMenuItem");
					Cursor.Position = vView.PointToScreen(new System.Drawing.Point(vX, vY));
					Mouse(vView, "MouseClick", vX, vY);
					Mouse(vView, "MouseClick", vX, vY);
					// The click list is whichever open form's list box holds TagPair items. Single
					// fails if no such list opened or if more than one did.
					ListBox vList = Application.OpenForms.Cast<Form>().SelectMany(ListBoxes).Single(aList => aList.Items.OfType<bcapp::NativeInterop.TagPair>().Any());
					// Second of each TagPair is the listed name. Only the waypoint made here is
					// expected at this spot.
					Assert.Equal(new[] { "Clicked spring" }, vList.Items.Cast<bcapp::NativeInterop.TagPair>().Select(aItem => aItem.Second));

					vList.SelectedIndex = 0;
					// After SelectedIndex is set, the list's click handler is run through the
					// raised OnClick. The selection and the properties window are then checked.
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vList, new object[] { System.EventArgs.Empty });
					// The selection's waypoint table must hold exactly the picked waypoint, read
					// back by name.
					Assert.Equal(new[] { "Clicked spring" }, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.GetSelection().Wpts()).Keys.Select(aKey => bcapp::Module1.UserItemName((void*)aKey)));
					Assert.Contains(Application.OpenForms.Cast<Form>(), aForm => aForm.Text == "Clicked spring");
				}
				finally {
					// The finally block closes the properties window, resumes page display, clears
					// the selection and erases the waypoint even when an assertion fails, so a
					// failure here leaves none of these behind for the next fact.
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
				}
			});
		}

		[Fact]
		public void FileNewRouteAndClicksMakeTheActiveRouteThroughTheClickedPoints() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The properties window follows the active data, as in the program: another test may have left it
				// suspended, and a route drawn then reached a properties tab still bound to an erased route.
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
				MapView2d_t vView = View(aMainForm);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Routes").Keys);

				Click(aMainForm, "mFileNewRouteMenuItem");
				// The File menu's new-route item chooses the automatic route creation tool
				// directly, with no separate tool choice.
				Assert.Equal(ToolType_t.eAutoRouteCreate, bcapp::Module1.GetToolBelt().SelectedType);
				// Three presses at distinct pixels make three route points, counted below.
				Press(vView, 100, 100);
				Press(vView, 150, 120);
				Press(vView, 200, 160);
				// An automatic route has no Move Point tool.
				Assert.False(Item(aMainForm, "mMovePointMenuItem").Enabled);

				// The one route key that was not there before is the route just drawn. Single
				// fails if the presses made none or several.
				System.IntPtr vRoute = Library("Routes").Keys.Single(aId => !vBefore.Contains(aId));
				Assert.Equal(3, bcapp::Module1.UserItemOf((void*)vRoute).Points.Count);
				Assert.True(bcapp::Module1.GetRouteManager().ActiveRouteIsKnown());
				// The status bar names the route being drawn with its length.
				ToolStripStatusLabel vStatus = (ToolStripStatusLabel)typeof(MainForm_t).GetField("mStatusLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm);
				// The status text must hold the route's name followed by two spaces. The length
				// that follows is not checked.
				Assert.Contains(bcapp::Module1.UserItemName((void*)vRoute) + "  ", vStatus.Text);
				// Drawing is ended before the route is erased.
				Escape(vView);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vRoute);
			});
		}

		private static System.Collections.Generic.List<long> Points(System.IntPtr aId) {
			// Each point is a packed long position, comparable with the result of At.
			return bcapp::Module1.UserItemOf((void*)aId).Points;
		}

		private static long At(bcapp::DisplayView_t aDisplay, int aX, int aY) {
			double vLatitude;
			double vLongitude;
			// ToPosition maps a view pixel to latitude and longitude, and Write packs them into
			// the long the library stores. The expected values therefore go through the same
			// packing as the tools' points and compare exactly.
			aDisplay.ToPosition(aX, aY, out vLatitude, out vLongitude);
			long vPosition;
			bcapp::DisplayView_t.Write((bcapp::geo.Position_t*)&vPosition, vLatitude, vLongitude);
			return vPosition;
		}

		/// <summary>Draws a line of four points across y with the menu item's tool, ends it with Escape and answers the item it made.</summary>
		private static System.IntPtr DrawLine(MainForm_t aMainForm, string aToolItem, string aTable, int aY, HashSet<System.IntPtr> aBefore) {
			// Points are pressed at x = 100, 200, 300 and 400 on row aY, in that order. After
			// Escape, the single new key is the drawn item, and Single fails if the tool made none
			// or several.
			Click(aMainForm, aToolItem);
			for (int vX = 100; vX <= 400; vX += 100) {
				Press(View(aMainForm), vX, aY);
			}
			Escape(View(aMainForm));
			return Library(aTable).Keys.Single(aId => !aBefore.Contains(aId));
		}

		[Fact]
		public void MovePointInsertEraseAndDivideEditTheActiveTrackAndAnotherToolFollowsDivide() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Tracks").Keys);
				// The track runs along y = 100, with points 0 to 3 at x = 100 to 400.
				System.IntPtr vTrack = DrawLine(aMainForm, "mTrackToolMenuItem", "Tracks", 100, vBefore);
				Assert.Equal(4, Points(vTrack).Count);

				// Move Point: the second point goes where it is dropped.
				Click(aMainForm, "mMovePointMenuItem");
				// On a track, the Move Point item chooses the track's move-point tool.
				Assert.Equal(ToolType_t.eTrackMovePoint, bcapp::Module1.GetToolBelt().SelectedType);
				// The map's menu opened over the tool leaves it moving points.
				Mouse(vView, "MouseUp", 300, 300, 0, MouseButtons.Right);
				MapContextMenu().Close();
				// The second point at (200, 100) is grabbed one pixel off and dragged to (200,
				// 150). It must land on the drop pixel exactly, not offset by the one-pixel grab.
				Mouse(vView, "MouseMove", 201, 101);
				Mouse(vView, "MouseDown", 201, 101);
				Mouse(vView, "MouseMove", 200, 150);
				Mouse(vView, "MouseUp", 200, 150);
				Assert.Equal(At(vDisplay, 200, 150), Points(vTrack)[1]);

				// Insert: a click on the third leg puts a point into it.
				Click(aMainForm, "mInsertToolMenuItem");
				// (350, 101) lies on the third leg, from (300, 100) to (400, 100). The second
				// press at (350, 50) adds a further point after it.
				Press(vView, 350, 101);
				Press(vView, 350, 50);
				Escape(vView);
				// Skip(2) leaves the points from the third on: (300, 100), the two inserted
				// points, then (400, 100).
				Assert.Equal(new[] { At(vDisplay, 300, 100), At(vDisplay, 350, 101), At(vDisplay, 350, 50), At(vDisplay, 400, 100) }, Points(vTrack).Skip(2));

				// Erase: a drag from the third point to the last inserted one takes all three out.
				Click(aMainForm, "mEraseToolMenuItem");
				// The points are now index 0 (100,100), 1 (200,150), 2 (300,100), 3 (350,101), 4
				// (350,50) and 5 (400,100). The drag from index 2 to index 4 removes those three
				// and leaves 0, 1 and 5.
				Mouse(vView, "MouseDown", 300, 100);
				Mouse(vView, "MouseMove", 350, 50);
				Mouse(vView, "MouseUp", 350, 50);
				Assert.Equal(new[] { At(vDisplay, 100, 100), At(vDisplay, 200, 150), At(vDisplay, 400, 100) }, Points(vTrack));

				// Divide at the moved point: the track ends there and the rest is a new track.
				Click(aMainForm, "mDivideToolMenuItem");
				// Dividing at index 1 keeps points 0 and 1 in the track. The new track starts with
				// the dividing point too, so (200, 150) appears in both.
				Mouse(vView, "MouseMove", 200, 150);
				Mouse(vView, "MouseClick", 200, 150);
				Assert.Equal(2, Points(vTrack).Count);
				// The new track is the one key that was neither there before nor the edited track.
				System.IntPtr vRest = Library("Tracks").Keys.Single(aId => !vBefore.Contains(aId) && aId != vTrack);
				Assert.Equal(new[] { At(vDisplay, 200, 150), At(vDisplay, 400, 100) }, Points(vRest));

				// Choosing pan after the divide tool must make the hand tool the selected type.
				Click(aMainForm, "mPanToolMenuItem");
				Assert.Equal(ToolType_t.eHand, bcapp::Module1.GetToolBelt().SelectedType);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vRest);
			});
		}

		/// <summary>The track as the library's file, Library.gpx, holds it now.</summary>
		private static GpxTrack LibraryGpxTrack(System.IntPtr aTrack) {
			// Reads Library.gpx from the app-data path as it stands after the last write. GpxFile
			// reads it with no settings given (null). The track is matched by the item's current
			// name, and Single fails if the name is absent or appears twice.
			using (System.Xml.XmlReader vReader = System.Xml.XmlReader.Create(System.IO.Path.Combine(bcapp::Module1.GetAppDataPath(), "Library.gpx"))) {
				return GpxFile.ReadFrom(vReader, null).Tracks.Single(aWritten => aWritten.Name == bcapp::Module1.UserItemName((void*)aTrack));
			}
		}

		[Fact]
		public void InsertIntoATimedTrackKeepsEachPointsTimeInItsGpx() {
			// The start-up check opens the library's file, written from then on as its items change.
			Assert.True(bcapp::Module1.CheckGfiDatabase(null));
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				System.IntPtr vTrack = DrawLine(aMainForm, "mTrackToolMenuItem", "Tracks", 100, new HashSet<System.IntPtr>(Library("Tracks").Keys));
				// A fixed UTC start for the four drawn points, which are one minute apart: t, t+1,
				// t+2 and t+3.
				System.DateTime vTime = new System.DateTime(2026, 6, 1, 8, 0, 0, System.DateTimeKind.Utc);
				// One time is appended per drawn point, with index i at i minutes after the start.
				bcapp::Module1.UserItemOf((void*)vTrack).Times.AddRange(Enumerable.Range(0, 4).Select(aIndex => vTime.AddMinutes(aIndex)));
				Click(aMainForm, "mInsertToolMenuItem");
				// (250, 101) lies on the second leg, between (200, 100) and (300, 100), so the
				// inserted point becomes index 2.
				Press(View(aMainForm), 250, 101);
				Escape(View(aMainForm));
				// The library's file, written again as the insert changed the track.
				GpxTrack vWritten = LibraryGpxTrack(vTrack);
				// The inserted point has no time (null). The drawn points keep theirs in order: t,
				// t+1, none, t+2, t+3.
				Assert.Equal(new System.DateTime?[] { vTime, vTime.AddMinutes(1), null, vTime.AddMinutes(2), vTime.AddMinutes(3) }, vWritten.Segments.Single().Waypoints.Select(aPoint => aPoint.TimestampUtc));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
			});
		}

		[Fact]
		public void InsertEraseAndDivideEditTheActiveRoute() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The properties window follows the active data, as in the program: another test may have left it
				// suspended, and a route drawn then reached a properties tab still bound to an erased route.
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Routes").Keys);
				// The route lies along y = 200, with points at x = 100 to 400.
				System.IntPtr vRoute = DrawLine(aMainForm, "mFileNewRouteMenuItem", "Routes", 200, vBefore);

				Click(aMainForm, "mInsertToolMenuItem");
				// On an automatic route, the insert item chooses the route's insert tool rather
				// than the track's.
				Assert.Equal(ToolType_t.eAutoRouteInsert, bcapp::Module1.GetToolBelt().SelectedType);
				Press(vView, 250, 201);
				Press(vView, 250, 150);
				Escape(vView);
				// The points are now 0 (100,200), 1 (200,200), 2 (250,201), 3 (250,150), 4
				// (300,200) and 5 (400,200). Skip(2).Take(3) gives indexes 2 to 4.
				Assert.Equal(new[] { At(vDisplay, 250, 201), At(vDisplay, 250, 150), At(vDisplay, 300, 200) }, Points(vRoute).Skip(2).Take(3));

				Click(aMainForm, "mEraseToolMenuItem");
				// The drag from index 2 (250, 201) to index 4 (300, 200) removes those three
				// points and leaves (100,200), (200,200) and (400,200).
				Mouse(vView, "MouseDown", 250, 201);
				Mouse(vView, "MouseMove", 300, 200);
				Mouse(vView, "MouseUp", 300, 200);
				Assert.Equal(new[] { At(vDisplay, 100, 200), At(vDisplay, 200, 200), At(vDisplay, 400, 200) }, Points(vRoute));

				Click(aMainForm, "mDivideToolMenuItem");
				Assert.Equal(ToolType_t.eAutoRouteDivide, bcapp::Module1.GetToolBelt().SelectedType);
				Mouse(vView, "MouseMove", 200, 200);
				// Dividing at index 1 ends the route at (200, 200). A new route starts from that
				// same point and runs on to (400, 200).
				Mouse(vView, "MouseClick", 200, 200);
				System.IntPtr vRest = Library("Routes").Keys.Single(aId => !vBefore.Contains(aId) && aId != vRoute);
				Assert.Equal(new[] { At(vDisplay, 100, 200), At(vDisplay, 200, 200) }, Points(vRoute));
				Assert.Equal(new[] { At(vDisplay, 200, 200), At(vDisplay, 400, 200) }, Points(vRest));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vRoute);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vRest);
			});
		}

		private static ContextMenuStrip MapContextMenu() {
			// Reads the menu from the tool belt's private mMapContextMenu field by reflection.
			// MapMenu uses it to check that the menu opened, and the move-point fact uses it to
			// close the menu.
			return (ContextMenuStrip)typeof(ToolBelt_t).GetField("mMapContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bcapp::Module1.GetToolBelt());
		}

		/// <summary>How many times the trip planner's map-purchase message showed (each answered OK) while aAct ran.</summary>
		internal static int PurchaseMessagesShownBy(System.Action aAct) {
			// Counts the dialogs seen while the action runs.
			int vShown = 0;
			// A WinForms timer ticks only while a message loop is pumping. A modal dialog shown
			// inside aAct pumps its own loop, so the timer polls the open forms every 50 ms while
			// that dialog is open.
			using (Timer vAnswer = new Timer { Interval = 50 }) {
				vAnswer.Tick += delegate {
					TripPlannerMapPurchaseDialog_t vDialog = Application.OpenForms.OfType<TripPlannerMapPurchaseDialog_t>().FirstOrDefault();
					if (vDialog != null) {
						vShown++;
						// Setting DialogResult on a modal form closes it, so ShowDialog returns
						// and aAct carries on.
						vDialog.DialogResult = DialogResult.OK;
					}
				};
				vAnswer.Start();
				aAct();
			}
			// The timer is disposed by the using block before the count is answered, so no tick
			// comes after this point.
			return vShown;
		}

		/// <summary>A right click of the pan tool opens the map's menu there; the item of that name is clicked.</summary>
		private static void MapMenu(MainForm_t aMainForm, int aX, int aY, string aItemName) {
			// Choosing pan first makes the right click behave the same whatever tool an earlier
			// step left selected.
			Click(aMainForm, "mPanToolMenuItem");
			Mouse(View(aMainForm), "MouseDown", aX, aY, 0, MouseButtons.Right);
			Mouse(View(aMainForm), "MouseUp", aX, aY, 0, MouseButtons.Right);
			ContextMenuStrip vMenu = MapContextMenu();
			// The menu must be showing after the right-button release. The item is then found by
			// Name among its direct menu items and clicked. The menu is closed afterwards so it is
			// not left open for the next step.
			Assert.True(vMenu.Visible);
			vMenu.Items.OfType<ToolStripMenuItem>().Single(aItem => aItem.Name == aItemName).PerformClick();
			vMenu.Close();
		}

		[Fact]
		public void TheMapMenusDeleteTrackPointTakesOutTheActiveTracksPointAtTheRightClick() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				System.IntPtr vTrack = DrawLine(aMainForm, "mTrackToolMenuItem", "Tracks", 100, new HashSet<System.IntPtr>(Library("Tracks").Keys));
				// (201, 102) is next to the second point at (200, 100), so that point is removed
				// and (100,100), (300,100) and (400,100) remain.
				MapMenu(aMainForm, 201, 102, "mDeleteTrackPointItem");
				Assert.Equal(new[] { At(Display(aMainForm), 100, 100), At(Display(aMainForm), 300, 100), At(Display(aMainForm), 400, 100) }, Points(vTrack));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
			});
		}

		/// <summary>Behind the trip planner's gate, Start Trip From Here starts the wizard from the library's waypoint at the right click, and on an empty spot from one made there.</summary>
		[Fact]
		public void TheMapMenusStartTripFromHereStartsTheWizardFromTheWaypointThereElseFromOneMadeThere() {
			// Sets the private static mInstance field of TripPlannerManager_t to null before the
			// window starts.
			typeof(TripPlannerManager_t).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				long vAt = At(Display(aMainForm), 100, 100);
				System.IntPtr vWaypoint = (System.IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Trip Start", (bcapp::geo.Position_t*)&vAt);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Waypoints").Keys);
				// Called before any menu action. The finally block undoes it through
				// Keep("InstalledDetailedMap", null, null), so later facts find the setting as it
				// was.
				bcapp::Module1.KeepDetailedMapForTests();
				try {
					// (102, 101) is two pixels off the waypoint at (100, 100), so the existing
					// waypoint becomes the start and no new waypoint is made.
					MapMenu(aMainForm, 102, 101, "mStartTripFromHereItem");
					TripPlannerAssistantPanel_t vWizard = (TripPlannerAssistantPanel_t)aMainForm.Controls.Find("TripPlannerAssistantPanel_t", true).Single();
					// StartingLocation holds a tag, and WaypointTag_t.Waypoint unpacks the
					// waypoint from it so the names can be compared.
					Assert.Equal("Trip Start", WaypointTag_t.Waypoint(vWizard.StartingLocation).Name);
					Assert.Equal(vBefore, Library("Waypoints").Keys);
					// (300, 300) has no waypoint, so one is made at exactly that pixel's position
					// and becomes the start.
					MapMenu(aMainForm, 300, 300, "mStartTripFromHereItem");
					System.IntPtr vMade = Library("Waypoints").Keys.Single(aId => !vBefore.Contains(aId));
					Assert.Equal(At(Display(aMainForm), 300, 300), bcapp::Module1.UserItemOf((void*)vMade).Position);
					Assert.Equal(bcapp::Module1.UserItemName((void*)vMade), WaypointTag_t.Waypoint(vWizard.StartingLocation).Name);
				}
				finally {
					bcapp::EngineStandIn_t.Keep("InstalledDetailedMap", null, null);
					bcapp::Module1.GetTripPlannerManager().CloseTripPlanner();
					// ToList fixes the list of handles before any is erased. It covers the
					// waypoint inserted here and any waypoint the menu made.
					foreach (System.IntPtr vId in Library("Waypoints").Keys.Where(aId => aId == vWaypoint || !vBefore.Contains(aId)).ToList()) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
					}
				}
			});
		}

		/// <summary>While the trip planner's gate refuses, Start Trip From Here and To Here on an empty spot show its message and make no waypoint.</summary>
		[Fact]
		public void TheMapMenusStartTripFromOrToHereMakesNoWaypointWhileThePlannersGateRefuses() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Waypoints").Keys);
				// Both items are chosen on an empty spot. Each must show the purchase message
				// once, answered OK, which makes 2 in all.
				Assert.Equal(2, PurchaseMessagesShownBy(() => {
					MapMenu(aMainForm, 300, 300, "mStartTripFromHereItem");
					MapMenu(aMainForm, 300, 300, "mStartTripToHereItem");
				}));
				// Neither item made a waypoint, so the keys are exactly those from before.
				Assert.Equal(vBefore, Library("Waypoints").Keys);
			});
		}

		[Fact]
		public void TheMapMenusSplitTrackSegmentCutsTheActiveTracksSegmentAtTheRightClickedLegInItsGpx() {
			// The start-up check opens the library's file, written from then on as its items change.
			Assert.True(bcapp::Module1.CheckGfiDatabase(null));
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				System.IntPtr vTrack = DrawLine(aMainForm, "mTrackToolMenuItem", "Tracks", 100, new HashSet<System.IntPtr>(Library("Tracks").Keys));
				// (250, 102) is near the second leg, between (200, 100) and (300, 100). The cut
				// there gives two segments of two points each.
				MapMenu(aMainForm, 250, 102, "mSplitTrackSegmentItem");
				// The library's file, written again as the split changed the track, holds it in two segments.
				Assert.Equal(new[] { 2, 2 }, LibraryGpxTrack(vTrack).Segments.Select(aSegment => aSegment.Waypoints.Count));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
			});
		}

		[Fact]
		public void TheMapMenusBeginTrackStartsTheTrackAtTheRightClickAndLaterClicksFollowIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Tracks").Keys);
				// The track tool has seen no move over the map yet, as after the program's start.
				typeof(FeatureInsertTool_t).GetField("mCanInsert", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bcapp::Module1.GetToolBelt().GetTool(ToolType_t.eTrackCreate), false);
				MapMenu(aMainForm, 100, 100, "mBeginTrackItem");
				// The later presses add (200, 100) and (300, 100) after the begun point at (100,
				// 100).
				Press(View(aMainForm), 200, 100);
				Press(View(aMainForm), 300, 100);
				Escape(View(aMainForm));
				// The pan tool again: choosing the track tool that is still active would give the pan tool back.
				Click(aMainForm, "mPanToolMenuItem");
				System.IntPtr vTrack = Library("Tracks").Keys.Single(aId => !vBefore.Contains(aId));
				Assert.Equal(new[] { At(vDisplay, 100, 100), At(vDisplay, 200, 100), At(vDisplay, 300, 100) }, Points(vTrack));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
			});
		}

		[Fact]
		public void ADoubleClickEndsTheTrackBeingDrawnAndTheNextClicksStartAnother() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				HashSet<System.IntPtr> vBefore = new HashSet<System.IntPtr>(Library("Tracks").Keys);
				// The pan tool first: choosing the track tool while it is active would give the pan tool back.
				Click(aMainForm, "mPanToolMenuItem");
				Click(aMainForm, "mTrackToolMenuItem");
				Press(vView, 100, 100);
				Press(vView, 200, 100);
				// A double click's second press, the double click and its release.
				Mouse(vView, "MouseDown", 200, 100);
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vView, new object[] { System.EventArgs.Empty });
				Mouse(vView, "MouseUp", 200, 100);
				// Presses after the double click start another track. (200, 100) ends the first
				// track, and the next two points form the second.
				Press(vView, 300, 100);
				Press(vView, 400, 100);
				Escape(vView);
				Click(aMainForm, "mPanToolMenuItem");
				// Two new tracks are expected. Each is sought with Contains, so the order of the
				// table's keys does not matter.
				System.IntPtr[] vTracks = Library("Tracks").Keys.Where(aId => !vBefore.Contains(aId)).ToArray();
				// The try block makes sure both tracks are erased even when the count or the
				// points fail.
				try {
					Assert.Equal(2, vTracks.Length);
					Assert.Contains(vTracks, aTrack => Points(aTrack).SequenceEqual(new[] { At(vDisplay, 100, 100), At(vDisplay, 200, 100) }));
					Assert.Contains(vTracks, aTrack => Points(aTrack).SequenceEqual(new[] { At(vDisplay, 300, 100), At(vDisplay, 400, 100) }));
				}
				finally {
					foreach (System.IntPtr vTrack in vTracks) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
					}
				}
			});
		}

		[Fact]
		public void TheMapMenusInsertPointInsertsAtTheRightClickAndTheNextClickThenGivesThePanToolBack() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				System.IntPtr vTrack = DrawLine(aMainForm, "mTrackToolMenuItem", "Tracks", 100, new HashSet<System.IntPtr>(Library("Tracks").Keys));
				// The right click at (150, 101) lies on the first leg, so the point is inserted
				// there. The next press at (150, 150) adds one more point, after which the
				// selected tool is pan again.
				MapMenu(aMainForm, 150, 101, "mInsertPointItem");
				Press(View(aMainForm), 150, 150);
				// Take(4) gives (100,100), the two inserted points, then (200,100), which was the
				// second drawn point.
				Assert.Equal(new[] { At(vDisplay, 100, 100), At(vDisplay, 150, 101), At(vDisplay, 150, 150), At(vDisplay, 200, 100) }, Points(vTrack).Take(4));
				Assert.Equal(ToolType_t.eHand, bcapp::Module1.GetToolBelt().SelectedType);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
			});
		}

		[Fact]
		public void TheZoomToolZoomsInOnTheClickedPointAndTheWheelZoomsTheView() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				uint vLevel = vDisplay.ZoomLevel;
				double vLatitude;
				double vLongitude;
				// The position under the pixel 40 right of and 20 above the centre, read before
				// zooming. The zoom tool must centre the view on it.
				vDisplay.ToPosition(vDisplay.Size.Width / 2 + 40, vDisplay.Size.Height / 2 - 20, out vLatitude, out vLongitude);

				Click(aMainForm, "mZoomToolMenuItem");
				Press(vView, vDisplay.Size.Width / 2 + 40, vDisplay.Size.Height / 2 - 20);
				// One click zooms in one level and recentres the view on the clicked spot, checked
				// to 6 decimals.
				Assert.Equal(vLevel + 1, vDisplay.ZoomLevel);
				Assert.Equal(vLatitude, vDisplay.Latitude, 6);
				Assert.Equal(vLongitude, vDisplay.Longitude, 6);

				// A delta of +120, one wheel step, raises the level by one. The -120 after it
				// lowers the level back by one.
				Mouse(vView, "MouseWheel", 10, 10, 120, MouseButtons.None);
				Assert.Equal(vLevel + 2, vDisplay.ZoomLevel);
				Mouse(vView, "MouseWheel", 10, 10, -120, MouseButtons.None);
				Assert.Equal(vLevel + 1, vDisplay.ZoomLevel);
			});
		}

		[Fact]
		public void APanDragMovesTheCentreWithThePointerAndTheArrowKeysMoveIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				double vLatitude;
				double vLongitude;
				// The place under (200, 200) before the drag, used to follow it to the release.
				vDisplay.ToPosition(200, 200, out vLatitude, out vLongitude);

				Click(aMainForm, "mPanToolMenuItem");
				// A press at (200, 200), two moves and a release at (260, 230) make a drag of 60
				// right and 30 down in several steps.
				Mouse(vView, "MouseDown", 200, 200);
				Mouse(vView, "MouseMove", 230, 215);
				Mouse(vView, "MouseMove", 260, 230);
				Mouse(vView, "MouseUp", 260, 230);

				// The place that was under the pointer at the press is under it at the release.
				System.Drawing.PointF vNow = vDisplay.ToScreen(vLatitude, vLongitude);
				// ToScreen maps the earlier place back through the new centre, and it must sit at
				// the release pixel within 3 decimals.
				Assert.Equal(260, vNow.X, 3);
				Assert.Equal(230, vNow.Y, 3);

				double vWest = vDisplay.Longitude;
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vView, new object[] { new KeyEventArgs(Keys.Right) });
				// The right arrow moves the centre east by a quarter of the view width in pixels,
				// times degrees per pixel. The integer division means an 801-pixel view moves 200
				// pixels.
				Assert.Equal(vWest + vView.Width / 4 * vDisplay.DegreesPerPixel, vDisplay.Longitude, 6);
			});
		}

		[Fact]
		public void AMeasureDragShowsTheDistanceInTheStatusBarUntilEscapeEndsIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				// Centring on 0,0 at level 8 makes a horizontal drag run along the equator, where
				// a degree of longitude is a degree of great-circle arc.
				vDisplay.Latitude = 0.0;
				vDisplay.Longitude = 0.0;
				vDisplay.ZoomLevel = 8;
				ToolStripStatusLabel vStatus = (ToolStripStatusLabel)typeof(MainForm_t).GetField("mStatusLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm);
				int vX = vDisplay.Size.Width / 2;
				int vY = vDisplay.Size.Height / 2;

				Click(aMainForm, "mMeasureToolMenuItem");
				// The down and up at the centre start the measure, and the following move alone
				// sets the far end 100 pixels east.
				Mouse(vView, "MouseDown", vX, vY);
				Mouse(vView, "MouseUp", vX, vY);
				Mouse(vView, "MouseMove", vX + 100, vY);

				// 100 pixels along the equator at level 8.
				double vMetres = 100 * vDisplay.DegreesPerPixel * System.Math.PI / 180.0 * 6371008.8;
				Assert.Contains(bcapp::Module1.FormatDistance(vMetres), vStatus.Text);

				// Here Escape goes through OnKeyDown, unlike Escape(). A later move must not bring
				// the old distance back.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vView, new object[] { new KeyEventArgs(Keys.Escape) });
				Mouse(vView, "MouseMove", vX + 50, vY);
				Assert.DoesNotContain(bcapp::Module1.FormatDistance(vMetres), vStatus.Text);
			});
		}

		[Fact]
		public void AlignNorthTurnsTheMainViewBackToNorth() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				MapView2d_t vView = View(aMainForm);
				// RotateRight is expected to turn the bearing to 5 degrees. Align North must then
				// bring it back to 0.
				vView.ViewController().RotateRight();
				Assert.Equal(5.0, Display(aMainForm).Bearing);

				Click(aMainForm, "mAlignNorthMenuItem");
				Assert.Equal(0.0, Display(aMainForm).Bearing);
			});
		}

		[Fact]
		public void OnScreenControlsOnShowTheControlOverTheViewAndOffHidesIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				UserSettingsOnScreenControl_t vControl = View(aMainForm).Controls.OfType<UserSettingsOnScreenControl_t>().Single();
				// The menu item names are spelled as they stand in the main form.
				Click(aMainForm, "mOnScreenOnMenutItem");
				Assert.True(vControl.Visible);
				Click(aMainForm, "mOnScreenOffMenutItem");
				Assert.False(vControl.Visible);
			});
		}

		[Fact]
		public void TheOnScreenControlsPanButtonsLieAboveTheRingAndMoveTheCentreAndItsSliderSetsAndFollowsTheZoomLevelAndItsPlusZoomsInOneLevel() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				UserSettingsOnScreenControl_t vControl = View(aMainForm).Controls.OfType<UserSettingsOnScreenControl_t>().Single();
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				Click(aMainForm, "mOnScreenOnMenutItem");
				// The button at (50, 30) in the control lies above the ring. Its click must move
				// the centre north, so the latitude grows.
				double vLatitude = vDisplay.Latitude;
				((Button)vControl.GetChildAtPoint(new System.Drawing.Point(50, 30))).PerformClick();
				Assert.True(vDisplay.Latitude > vLatitude);

				// The slider sits at (50, 175). Its SelectedIndex equals the zoom level, so the
				// index and the level share one scale.
				bcapp::NativeInterop.SliderBar_t vSlider = (bcapp::NativeInterop.SliderBar_t)vControl.GetChildAtPoint(new System.Drawing.Point(50, 175));
				Assert.Equal((int)vDisplay.ZoomLevel, vSlider.SelectedIndex);
				// A move and a release at (10, 75) pick a level on the slider. The level must
				// change away from 2 and match the ZoomTag_t the slider now holds.
				Mouse(vSlider, "MouseMove", 10, 75, 0, MouseButtons.None);
				Mouse(vSlider, "MouseUp", 10, 75);
				Assert.NotEqual(2u, vDisplay.ZoomLevel);
				Assert.Equal(((bcapp::da.ZoomTag_t)vSlider.Value).ZoomLevel, vDisplay.ZoomLevel);

				// Two wheel steps change the level from outside the slider, and the slider must
				// then show the same index.
				Mouse(View(aMainForm), "MouseWheel", 10, 10, 120, MouseButtons.None);
				Mouse(View(aMainForm), "MouseWheel", 10, 10, 120, MouseButtons.None);
				uint vLevel = vDisplay.ZoomLevel;
				Assert.Equal((int)vLevel, vSlider.SelectedIndex);
				((Button)vSlider.Controls.Find("mIncreaseButton", false).Single()).PerformClick();
				// mIncreaseButton, found among the slider's direct children, zooms in one level,
				// and the index follows it.
				Assert.Equal(vLevel + 1, vDisplay.ZoomLevel);
				Assert.Equal((int)vLevel + 1, vSlider.SelectedIndex);
			});
		}

		[Fact]
		public void BasemapOnlyTogglesTheDisplaySetting() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The display settings are read as raw bytes. Each click must flip whether byte
				// 1500 is non-zero, and two clicks must bring it back to the starting reading.
				byte* vSettings = (byte*)bcapp::Module1.GetMapDisplaySettings();
				bool vBefore = vSettings[1500] != 0 && vSettings[1501] == 0;
				Click(aMainForm, "mBasemapOnlyMenuItem");
				Assert.Equal(!vBefore, vSettings[1500] != 0);
				Click(aMainForm, "mBasemapOnlyMenuItem");
				Assert.Equal(vBefore, vSettings[1500] != 0);
			});
		}

		[Fact]
		public void TheMiniMapFollowsTheMainMapsScale() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The mini map lives in its own MiniMapWindow_t form, found among the open forms.
				// Single fails unless there is exactly one.
				MiniMap_t vMiniMap = Application.OpenForms.OfType<MiniMapWindow_t>().Single().Controls.OfType<MiniMap_t>().Single();
				// Zooms and pans through the main view's controller. The mini map must then report
				// level 7 and the main map's longitude.
				View(aMainForm).ViewController().Zoom(7);
				View(aMainForm).ViewController().Pan(30, 0);
				bcapp::DisplayView_t vMini = bcapp::Module1.ViewOf(vMiniMap.Display());
				Assert.Equal(7u, vMini.ZoomLevel);
				Assert.Equal(Display(aMainForm).Longitude, vMini.Longitude, 6);
			});
		}

		[Fact]
		public void ShowOnMapCentresTheMainViewOnTheSelectedDataAtTheClosestZoomThatFitsIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// Selecting the AllData group before the waypoints are made lets both be found by
				// name in the data list below.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				bcapp::DisplayView_t vDisplay = Display(aMainForm);
				long vA = At(vDisplay, 100, 100);
				long vB = At(vDisplay, 160, 130);
				System.IntPtr vFirst = (System.IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Show A", (bcapp::geo.Position_t*)&vA);
				System.IntPtr vSecond = (System.IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Show B", (bcapp::geo.Position_t*)&vB);
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				vList.SelectedIndices.Clear();
				foreach (string vName in new[] { "Show A", "Show B" }) {
					// Each name's index is found by scanning the data cache's keys, and First
					// throws if a name is not listed.
					vList.SelectedIndices.Add(Enumerable.Range(0, vList.DataCache.Count).First(aIndex => vList.DataCache.CurrentCache.Keys[aIndex].Key == vName));
				}

				Click(aMainForm, "mShowOnMap");
				List<long> vShown = new List<long> { vA, vB };
				// After Show On Map, the midpoint of the two points' screen x lies at the view's
				// centre within 1 decimal. For example, a width of 800 puts it at 400.0.
				Assert.Equal(vDisplay.Size.Width / 2.0, (ScreenX(vDisplay, vA) + ScreenX(vDisplay, vB)) / 2, 1);
				// Shows must hold at the chosen level and fail one level closer, which makes the
				// chosen level the closest that fits both points.
				Assert.True(vDisplay.Shows(vShown));
				vDisplay.ZoomLevel++;
				Assert.False(vDisplay.Shows(vShown));
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vFirst);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vSecond);
			});
		}

		private static double ScreenX(bcapp::DisplayView_t aDisplay, long aPosition) {
			// Unpacks the long position and maps it to screen x under the display's current centre
			// and zoom.
			return aDisplay.ToScreen(bcapp::DisplayView_t.LatitudeOf((bcapp::geo.Position_t*)&aPosition), bcapp::DisplayView_t.LongitudeOf((bcapp::geo.Position_t*)&aPosition)).X;
		}
	}
}
