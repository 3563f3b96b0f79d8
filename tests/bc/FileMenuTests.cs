/*
 * Drives the File menu's import, export, print, backup and restore handlers and the program's
 * start switches through reflection, and answers the dialogs they open from the timer in
 * WithDialogs. ImportIntoNewList makes and selects a list, answers the file and problems dialogs,
 * and returns the list and any problems reported. Items flattens a list's store into sorted
 * strings, so the results of two imports can be compared. CloseLibraryFile detaches the library
 * file's observer, so a later CheckGfiDatabase opens the file as at a start. Lists and files made
 * are removed in finally blocks or after the window run.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using bcapp::bc;
using NetTopologySuite.IO;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The File menu's jobs and the start switches in the main window as the program starts it
	/// (run under Xvfb); a timer answers the dialogs that a job opens.
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class FileMenuTests {
		/// <summary>
		/// A small GPX document with two waypoints and a two-point track that reuses the waypoints'
		/// coordinates. Tests edit it with Replace before writing it out.
		/// </summary>
		private const string cGpx = "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
			+ "<wpt lat=\"47.6062\" lon=\"-122.3321\"><name>Trailhead</name></wpt><wpt lat=\"47.6205\" lon=\"-122.3493\"><name>Summit</name></wpt>"
			+ "<trk><name>Morning Hike</name><trkseg><trkpt lat=\"47.6062\" lon=\"-122.3321\"/><trkpt lat=\"47.6205\" lon=\"-122.3493\"/></trkseg></trk></gpx>";

		/// <summary>Mono's file dialogs start in the folder the last one was in (kept in ~/.mono), else in the desktop folder; where
		/// that is missing (a folder since deleted, a home without a desktop folder), Open and Save only say so. Here they start in the temp folder.</summary>
		static FileMenuTests() {
			// MWFConfig is internal, so its SetValue is reached through reflection and called as a
			// static method with a null target.
			typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetTempPath() });
		}

		public FileMenuTests() {
			// Each test runs with a Windows Forms context as the current one, so work posted to it
			// runs on the forms message loop, the same loop that drives the dialog-answering
			// timer.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		private static object Field(object aObject, string aName) {
			// Reads a private instance field declared on the object's runtime type. A wrong name
			// makes GetField return null, and the read then throws.
			return aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);
		}

		private static void Call(MainForm_t aForm, string aHandler, params object[] aArgs) {
			typeof(MainForm_t).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aForm, aArgs);
		}

		/// <summary>Runs aJob while a timer hands each dialog it opens to aAnswer until that returns true.</summary>
		internal static void WithDialogs(Action aJob, Func<Form, bool> aAnswer) {
			// Forms already open before the job starts, the main window among them, are never
			// handed to aAnswer.
			var vDone = Application.OpenForms.Cast<Form>().ToList();
			using (var vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					// Only visible forms not yet answered are handed on. ToList takes a copy
					// because answers close forms and change OpenForms. A form whose answer
					// returned false is offered again on the next tick.
					foreach (Form vForm in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Visible && !vDone.Contains(aForm)).ToList()) {
						if (aAnswer(vForm)) {
							vDone.Add(vForm);
						}
					}
				};
				vTimer.Start();
				// The job may block in a modal loop; the ticks still fire inside it.
				aJob();
			}
		}

		/// <summary>Mono's file dialog: the file name goes in its second combo box, then Save or Open.</summary>
		internal static bool AnswerFileDialog(Form aForm, string aFile) {
			// The last combo box that is not the directory combo is taken to be the file name box.
			ComboBox vName = aForm.Controls.OfType<ComboBox>().Where(aBox => !(aBox.GetType().Name == "DirComboBox")).Last();
			vName.Text = aFile;
			// Single throws if neither a Save nor an Open button is found, or if both are.
			aForm.Controls.OfType<Button>().Single(aButton => aButton.Text == "Save" || aButton.Text == "Open").PerformClick();
			return true;
		}

		/// <summary>The backup or restore dialog is closed with OK once its work has ended.</summary>
		private static bool AnswerBackupRestore(Form aForm) {
			Button vOk = (Button)aForm.Controls.Find("mOKButton", true).Single();
			// OK stays disabled while the work runs, so an early tick does nothing and returns
			// false, and the form is offered again on the next tick.
			if (vOk.Enabled) {
				vOk.PerformClick();
			}
			return vOk.Enabled;
		}

		private static string TempFile(string aExtension, string aText) {
			string vFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + aExtension);
			File.WriteAllText(vFile, aText);
			return vFile;
		}

		/// <summary>The name that an import was given: the library makes it unique with a number.</summary>
		private static string BaseName(string aName) {
			// For example, "Summit 2" becomes "Summit"; a name without a trailing number is left
			// unchanged.
			return System.Text.RegularExpressions.Regex.Replace(aName, " [0-9]+$", "");
		}

		/// <summary>The items of the group's store: table, name, position and points.</summary>
		private static string[] Items(DisplayGroup_t aGroup) {
			var vItems = new List<string>();
			foreach (string vTable in new[] { "Waypoints", "Routes", "Tracks" }) {
				foreach (IntPtr vId in bcapp::Module1.UserTable(vTable, bcapp::Module1.StoreDatabase(aGroup.DataStore)).Keys) {
					bcapp::UserItem_t vItem = bcapp::Module1.UserItemOf((void*)vId);
					// Each string holds the table, base name, position and comma-joined points,
					// separated by spaces. Because a name can contain spaces, the number of words
					// before the position depends on the item.
					vItems.Add(vTable + " " + BaseName(bcapp::Module1.UserItemName((void*)vId)) + " " + vItem.Position + " " + string.Join(",", vItem.Points));
				}
			}
			// Sorted, so stores can be compared whatever order their tables' keys come in.
			vItems.Sort();
			return vItems.ToArray();
		}

		/// <summary>Imports through File > Import into a new list of the library (the library itself without a name), which is selected; returns the problems listed.</summary>
		private static List<string> ImportIntoNewList(MainForm_t aMainForm, string aName, string aFile, out DisplayGroup_t aList) {
			// A null name imports into All Data itself.
			DisplayGroup_t vList = aName == null ? bcapp::Module1.qvp().AllData : ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild(aName);
			bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
			var vProblems = new List<string>();
			WithDialogs(() => Call(aMainForm, "HandleImportClicked", null, EventArgs.Empty), aForm => {
				// The problems dialog's grid rows are recorded, each row's cells joined with " |
				// ", and then the dialog is closed.
				if (aForm is ImportProblemsDialog_t) {
					DataGridView vGrid = (DataGridView)aForm.Controls.Find("mProblemsList", true).Single();
					vProblems.AddRange(vGrid.Rows.Cast<DataGridViewRow>().Select(aRow => string.Join(" | ", aRow.Cells.Cast<DataGridViewCell>().Select(aCell => aCell.Value))));
					aForm.Close();
					return true;
				}
				// The import data dialog is marked as answered without being touched, and any
				// other form is taken to be the file dialog. Because || stops at the first true,
				// AnswerFileDialog is never tried on the import dialog.
				return aForm is ImportDataDialog_t || AnswerFileDialog(aForm, aFile);
			});
			aList = vList;
			return vProblems;
		}

		[Fact]
		public void ImportAddsAGpxFilesWaypointsAndTrackToTheSelectedListAndRefusesAFileThatIsNotGpx() {
			string vGpx = TempFile(".gpx", cGpx), vText = TempFile(".txt", "not a GPX file");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vList = null;
				try {
					Assert.Empty(ImportIntoNewList(aMainForm, "Imported", vGpx, out vList));
					// Tracks keep three words because "Morning Hike" has two, while each waypoint
					// name has one; the position and points are cut off.
					Assert.Equal(new[] { "Waypoints Summit", "Waypoints Trailhead", "Tracks Morning Hike" }.OrderBy(aName => aName), Items(vList).Select(aItem => string.Join(" ", aItem.Split(' ').Take(aItem.StartsWith("Tracks") ? 3 : 2))));
					FolderDataList_t vDataList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
					// The folder data list shows the same three names once the import numbers are
					// stripped.
					Assert.Equal(new[] { "Morning Hike", "Summit", "Trailhead" }, Enumerable.Range(0, vDataList.DataCache.Count).Select(aIndex => BaseName(vDataList.DataCache.CurrentCache.Keys[aIndex].Key)).OrderBy(aName => aName));
					// The list is removed here so the refused import can reuse vList for a new
					// list; the finally removes the last one.
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);

					List<string> vProblems = ImportIntoNewList(aMainForm, "Refused", vText, out vList);
					Assert.Single(vProblems);
					Assert.StartsWith(vText + " | Not imported | The file is not a GPX file", vProblems[0]);
					Assert.Empty(Items(vList));

					// A good import after a bad one starts from its own state: no problem is reported.
					DisplayGroup_t vLibrary;
					// A refused import into All Data comes first; the good import after it must
					// report nothing.
					ImportIntoNewList(aMainForm, null, vText, out vLibrary);
					Assert.Empty(ImportIntoNewList(aMainForm, null, vGpx, out vLibrary));
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
			File.Delete(vGpx);
			File.Delete(vText);
		}

		[Fact]
		public void ExportLibraryWritesAGpxFileThatImportsAgainToTheSameItems() {
			string vGpx = TempFile(".gpx", cGpx), vExported = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gpx");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vFirst = null, vAgain = null;
				try {
					ImportIntoNewList(aMainForm, "First", vGpx, out vFirst);
					// Export Library writes to the path typed into the save dialog.
					WithDialogs(() => Call(aMainForm, "HandleExportLibraryClicked", null, EventArgs.Empty), aForm => AnswerFileDialog(aForm, vExported));
					GpxFile vFile = bcapp::Module1.ReadGpxFile(vExported);
					Assert.Contains("Trailhead", vFile.Waypoints.Select(aPoint => aPoint.Name));
					Assert.Contains("Morning Hike", vFile.Tracks.Select(aTrack => aTrack.Name));

					// Only the exported items that the first import made are compared.
					ImportIntoNewList(aMainForm, "Again", vExported, out vAgain);
					// An item's second word is its name. Only items of the second import named
					// like one of the first import's items are kept, so other library items
					// exported with them are left out. Positions and points must match as well.
					Assert.Equal(Items(vFirst), Items(vAgain).Where(aItem => Items(vFirst).Any(aFirst => aFirst.Split(' ')[1] == aItem.Split(' ')[1])));
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vFirst);
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vAgain);
				}
			});
			File.Delete(vGpx);
			File.Delete(vExported);
		}

		/// <summary>A track's point elevations and a route's point names go through an import and an export.</summary>
		[Fact]
		public void ImportAndExportKeepATracksPointElevationsAndARoutesPointNames() {
			// The track's first point gains an elevation of 900, and a two-stop route named Ferry
			// is added before the closing tag.
			string vGpx = TempFile(".gpx", cGpx.Replace("<trkpt lat=\"47.6062\" lon=\"-122.3321\"/>", "<trkpt lat=\"47.6062\" lon=\"-122.3321\"><ele>900</ele></trkpt>").Replace("</gpx>", "<rte><name>Ferry</name><rtept lat=\"47.6\" lon=\"-122.3\"><name>Pier</name></rtept><rtept lat=\"47.61\" lon=\"-122.31\"><name>Dock</name></rtept></rte></gpx>"));
			string vExported = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gpx");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vList = null;
				try {
					ImportIntoNewList(aMainForm, "Heights", vGpx, out vList);
					WithDialogs(() => Call(aMainForm, "HandleExportLibraryClicked", null, EventArgs.Empty), aForm => AnswerFileDialog(aForm, vExported));
					GpxFile vFile = bcapp::Module1.ReadGpxFile(vExported);
					Assert.Contains(vFile.Tracks.SelectMany(aTrack => aTrack.Segments).SelectMany(aSegment => aSegment.Waypoints), aPoint => aPoint.ElevationInMeters == 900.0);
					Assert.Contains(vFile.Routes, aRoute => aRoute.Waypoints.Select(aPoint => aPoint.Name).SequenceEqual(new[] { "Pier", "Dock" }));
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
			File.Delete(vGpx);
			File.Delete(vExported);
		}

		/// <summary>An export to a place that can't be written is reported in a message, and the program goes on.</summary>
		[Fact]
		public void AnExportThatCantBeWrittenIsReportedInAMessage() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				string vMessage = null;
				WithDialogs(() => Call(aMainForm, "HandleExportLibraryClicked", null, EventArgs.Empty), aForm => {
					// Forms not titled Export are taken for the save dialog and given a file under
					// /proc, where it cannot be written. The form titled Export must be the
					// message box.
					if (aForm.Text != "Export") {
						return AnswerFileDialog(aForm, "/proc/x.gpx");
					}
					// The type name is kept, so the check can tell a message box from any other
					// form with that title.
					vMessage = aForm.GetType().Name;
					aForm.Close();
					return true;
				});
				Assert.Equal("MessageBoxForm", vMessage);
				Assert.True(aMainForm.Visible);
			});
		}

		[Fact]
		public void ExportSelectionWritesOnlyTheSelectedItems() {
			string vGpx = TempFile(".gpx", cGpx), vExported = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gpx");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vList = null;
				try {
					ImportIntoNewList(aMainForm, "Selected", vGpx, out vList);
					// The first waypoint in the list's table is selected by its full name,
					// including any number the import added.
					string vSummit = bcapp::Module1.UserItemName((void*)bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vList.DataStore)).Keys.First());
					bcapp::Module1.GetSelection().Set(WaypointTag_t.Waypoint(vSummit));
					WithDialogs(() => Call(aMainForm, "HandleExportSelectionClicked", null, EventArgs.Empty), aForm => AnswerFileDialog(aForm, vExported));
					GpxFile vFile = bcapp::Module1.ReadGpxFile(vExported);
					Assert.Equal(new[] { vSummit }, vFile.Waypoints.Select(aPoint => aPoint.Name));
					Assert.Empty(vFile.Tracks);
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
			File.Delete(vGpx);
			File.Delete(vExported);
		}

		/// <summary>The library's file is written no more, as after an exit; the start-up check opens it afresh.</summary>
		private static void CloseLibraryFile() {
			// The observer kept under LibraryFileObserver is fetched, taken off the data store's
			// observer list, and its kept entry is emptied. When none is kept, nothing happens.
			DatabaseEventsImpl_t vOpened = bcapp::EngineStandIn_t.Answer<DatabaseEventsImpl_t>("LibraryFileObserver", null);
			if (vOpened != null) {
				bcapp::EngineStandIn_t.Answer<List<DatabaseEventsImpl_t>>("StoreObservers", (IntPtr)bcapp::Module1.GetDataStore()).Remove(vOpened);
				bcapp::EngineStandIn_t.Keep("LibraryFileObserver", null, null);
			}
		}

		[Fact]
		public void TheLibrarysItemsAreReadFromTheDataFolderAtTheStartUpCheckAndWrittenThereWhenTheyChange() {
			// What the file and the test put into the library goes after it.
			LibraryListsTests.LeavingTheLibrary(() => {
				string vFile = Path.Combine(bcapp::Module1.GetAppDataPath(), "Library.gpx");
				// The Guid suffixes keep these names from clashing with items already in the
				// library.
				string vKept = "Kept " + Guid.NewGuid().ToString("N"), vMade = "Made " + Guid.NewGuid().ToString("N");
				// The check opens the file once a run: where another test ran it first, the file is opened afresh, as at a start.
				CloseLibraryFile();
				// Trailhead is renamed to the kept name and gains an elevation of 120.
				File.WriteAllText(vFile, cGpx.Replace("<name>Trailhead", "<ele>120</ele><name>" + vKept));
				// A list built before the read hears each item read (the start-up check runs on a worker).
				List<string> vHeard = new List<string>();
				DatabaseEventsImpl_t vEvents = new DatabaseEventsImpl_t();
				vEvents.WaypointInsert += (aId, aItem) => vHeard.Add(bcapp::Module1.UserItemName(aId));
				// The observer is put on the data store before the check, so it hears the inserts
				// the check makes.
				bcapp::Module1.ConstructDatabaseEventsObserver(null, vEvents, bcapp::Module1.GetDataStore());
				Assert.True(bcapp::Module1.CheckGfiDatabase(null));
				Assert.Contains(vKept, vHeard);
				// The elevation read from the file shows up as the waypoint's Altitude.
				Assert.Equal(120.0, bcapp::Module1.UserItemOf(bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), vKept)).Altitude);

				long vPosition = 0;
				// A change to the library after the check rewrites the file, so both names and the
				// 120 elevation must be found in it.
				bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), vMade, (bcapp::geo.Position_t*)&vPosition);
				Assert.Contains(vKept, File.ReadAllText(vFile));
				Assert.Contains(vMade, File.ReadAllText(vFile));
				Assert.Contains("<ele>120</ele>", File.ReadAllText(vFile));
			});
		}

		/// <summary>Library.gpx, as the program leaves it at an exit and reads it at the next start, keeps a waypoint's symbol (as sym),
		/// depth, proximity, temperature and display mode (an unknown depth stays unknown), a route's colour, activity and the stop
		/// made a shaping point in its stops list, and a track's colour.</summary>
		[Fact]
		public void GpxKeepsTheItemsSymbolDepthProximityTemperatureDisplayModeColourActivityAndShapingPointsOverARestart() {
			// Run first, so the library file is open and this test's changes are written to it.
			Assert.True(bcapp::Module1.CheckGfiDatabase(null));
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryDataTests.LibraryList(aMainForm);
				long vPosition = 0;
				bcapp::gdb.WaypointId_t* vSummit = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Kept Summit", (bcapp::geo.Position_t*)&vPosition);
				bcapp::gdb.WaypointId_t* vTrailhead = bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Kept Trailhead", (bcapp::geo.Position_t*)&vPosition);
				// Three route points, so the middle stop, index 1, can be made a shaping point.
				bcapp::gdb.RouteId_t* vFerry = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Kept Ferry", new long[] { 0L, 1L << 20, 1L << 21 });
				bcapp::gdb.TrackId_t* vHike = bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Kept Hike", new long[] { 0L, 1L << 20 });
				WaypointTag_t vWaypoint = WaypointTag_t.Waypoint(vSummit);
				// Each field gets a value that can be told apart after the read.
				vWaypoint.Symbol = (bcapp::gdb.Symbol_t)7;
				vWaypoint.Depth = 12.5;
				vWaypoint.Proximity = 30.0;
				vWaypoint.Temperature = -4.0;
				vWaypoint.DisplayMode = DisplayModeTag_t.DisplayMode(bcapp::gdb.DisplayMode_t.SymbolOnly);
				RouteTag_t.Route(vFerry).Color = (bcapp::gdb.Color_t)3;
				RouteTag_t.Route(vFerry).ProfileId = 2;
				TrackTag_t.Track(vHike).Color = (bcapp::gdb.Color_t)11;
				// The route's properties window is opened, its second stop selected, and the
				// private shaping-point menu item clicked.
				RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)LibraryDataTests.OpenProperties(vList, "Kept Ferry").Controls.Find("mRouteStopsList", true).Single();
				vStops.SelectedIndices.Add(1);
				((ToolStripMenuItem)Field(vStops, "mShapingPointMenuItem")).PerformClick();
				LibraryDataTests.ClosePropertiesWindow();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();

				// The exit leaves the file as it is; the next start reads it into a library without these items.
				CloseLibraryFile();
				// The observer is already gone when the items are erased, so they stay in the file
				// but leave the library. The second check can then only get them back from the
				// file.
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vSummit);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", (IntPtr)vTrailhead);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (IntPtr)vFerry);
				bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", (IntPtr)vHike);
				Assert.True(bcapp::Module1.CheckGfiDatabase(null));
				bcapp::gdb.Database_t* vRead = bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore());
				WaypointTag_t vReadWaypoint = WaypointTag_t.Waypoint(bcapp::Module1.FindWaypointId(vRead, "Kept Summit"));
				Assert.Equal(new object[] { (bcapp::gdb.Symbol_t)7, 12.5, 30.0, -4.0, bcapp::gdb.DisplayMode_t.SymbolOnly }, new object[] { vReadWaypoint.Symbol, vReadWaypoint.Depth, vReadWaypoint.Proximity, vReadWaypoint.Temperature, vReadWaypoint.DisplayMode.Enum });
				// Trailhead never had a depth set, so it must come back as NaN, not 0.
				Assert.True(double.IsNaN(WaypointTag_t.Waypoint(bcapp::Module1.FindWaypointId(vRead, "Kept Trailhead")).Depth));
				RouteTag_t vReadRoute = RouteTag_t.Route(bcapp::Module1.FindRouteId(vRead, "Kept Ferry"));
				// Route colour 3, profile 2 and track colour 11, as set above.
				Assert.Equal(new[] { 3, 2, 11 }, new[] { (int)vReadRoute.Color, vReadRoute.ProfileId, (int)TrackTag_t.Track(bcapp::Module1.FindTrackId(vRead, "Kept Hike")).Color });
				// After the read, only the middle stop is a shaping point.
				Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(aIndex => vReadRoute.GetStopDisplayItem(aIndex).IsShapingPoint));
			});
		}

		[Fact]
		public void StartSwitchesLeaveNoThreeDViewAndHandTheMapFilesToTheDeviceManager() {
			// The switches are passed as a start would receive them; /MapFile and /BaseMap each
			// take the argument that follows.
			LibraryListsTests.WithMainWindow(new[] { "/Disable3D", "/MapFile", "maps.img", "/BaseMap", "base.img" }, aMainForm => {
				Assert.True(bcapp::Module1.GetUserSettings().Disable3dView);
				Assert.False(((ToolStripMenuItem)Field(aMainForm, "m3DMapViewMenuItem")).Enabled);
				Assert.False(((ToolStripMenuItem)Field(aMainForm, "mBothMapViewMenuItem")).Enabled);
				// Asking for the both-views layout while 3D is disabled must leave the 2D view
				// checked.
				Call(aMainForm, "HandleBothMapViewMenuItemClick", null, EventArgs.Empty);
				Assert.True(((ToolStripMenuItem)Field(aMainForm, "m2DMapViewMenuItem")).Checked);
				// The device manager keeps the map files in private lists, which are read through
				// reflection.
				Assert.Equal(new[] { "maps.img" }, (IList<string>)Field(bcapp::Module1.GetDeviceManager(), "mMapsFromFile"));
				Assert.Equal(new[] { "base.img" }, (IList<string>)Field(bcapp::Module1.GetDeviceManager(), "mBaseMapsFromFile"));
			});
		}

		[Fact]
		public void PrintWithNoPrinterEndsInTheProgramsMessage() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				var vTexts = new List<string>();
				// Every form that opens is recorded by its title and closed; only the Print
				// message is expected.
				WithDialogs(() => Call(aMainForm, "HandlePrintClicked", null, EventArgs.Empty), aForm => {
					vTexts.Add(aForm.Text);
					aForm.Close();
					return true;
				});
				Assert.Equal(new[] { "Print" }, vTexts);
			});
		}

		[Fact]
		public void WithAllowMultipleInstancesAChangeIsNotWrittenAndExitAsksFirst() {
			// Lists.xml in the data folder is checked: with the switch, the new list must not
			// appear in it.
			string vLists = Path.Combine(bcapp::Module1.GetAppDataPath(), "Lists.xml");
			LibraryListsTests.WithMainWindow(new[] { "/AllowMultipleInstances" }, aMainForm => {
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Unsaved");
				try {
					Assert.False(File.Exists(vLists) && File.ReadAllText(vLists).Contains("Unsaved"));
					string vAsked = null;
					// The warning is answered No by setting DialogResult and returning false, and
					// the main window must stay open.
					WithDialogs(() => aMainForm.Close(), aForm => { vAsked = aForm.Text; aForm.DialogResult = DialogResult.No; return false; });
					Assert.Equal("Multiple instance warning", vAsked);
					Assert.False(aMainForm.IsDisposed);
				}
				finally {
					bcapp::Module1.SaveLibraryChanges(true);
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		[Fact]
		public void BackupWritesTheDataFolderToTheZipNamedInTheSaveDialog() {
			string vZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			// A marker file in the data folder that the zip must contain.
			File.WriteAllText(Path.Combine(bcapp::Module1.GetAppDataPath(), "kept.txt"), "kept");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// The backup dialog is closed once its OK button is enabled; any other form is
				// taken to be the save dialog.
				WithDialogs(() => Call(aMainForm, "HandleBackupClicked", null, EventArgs.Empty), aForm => aForm is BackupRestoreDialog_t ? AnswerBackupRestore(aForm) : AnswerFileDialog(aForm, vZip));
			});
			string vOut = vZip + ".out";
			// The zip holds the data folder under Data, so kept.txt comes out at Data/kept.txt.
			ZipFile.ExtractToDirectory(vZip, vOut);
			Assert.Equal("kept", File.ReadAllText(Path.Combine(vOut, "Data", "kept.txt")));
			Directory.Delete(vOut, true);
			File.Delete(vZip);
		}

		[Fact]
		public void RestoreBringsTheDataBackAndRestartsOnceItsDialogHasClosed() {
			string vData = bcapp::Module1.GetAppDataPath();
			string vZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			// A staging folder with a Data subfolder is zipped, giving a backup in the same layout
			// that Backup writes.
			string vStage = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(vStage, "Data"));
			File.WriteAllText(Path.Combine(vStage, "Data", "restored.txt"), "restored");
			ZipFile.CreateFromDirectory(vStage, vZip);
			Application_t vApplication = bcapp::Module1.GetApplication();
			// The private restart flag is reset in the finally, so no later run restarts.
			FieldInfo vRestart = typeof(Application_t).GetField("mRestartNeeded", BindingFlags.Instance | BindingFlags.NonPublic);
			try {
				LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
					bool vOpenWhenRestarting = false;
					WithDialogs(() => Call(aMainForm, "HandleRestoreClicked", null, EventArgs.Empty), aForm => {
						if (!(aForm is BackupRestoreDialog_t)) {
							return AnswerFileDialog(aForm, vZip);
						}
						// Records whether a restart was already pending while the restore dialog
						// was open; it must not have been.
						vOpenWhenRestarting |= vApplication.RestartPending;
						return AnswerBackupRestore(aForm);
					});
					Assert.False(vOpenWhenRestarting);
					Assert.True(vApplication.RestartPending);
					// DoEvents runs the queued work, after which the main form must have been
					// disposed for the restart.
					Application.DoEvents();
					Assert.True(aMainForm.IsDisposed);
				});
				// restored.txt lands in the data folder itself, taken out of the zip's Data
				// folder.
				Assert.Equal("restored", File.ReadAllText(Path.Combine(vData, "restored.txt")));
			}
			finally {
				vRestart.SetValue(vApplication, false);
				Directory.Delete(vStage, true);
				File.Delete(vZip);
			}
		}
	}
}
