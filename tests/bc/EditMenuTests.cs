/*
 * Drives the main window's Edit menu and its track, route, geotag, send and move jobs by calling
 * their private click handlers through reflection, then checks the data they leave behind. Most
 * tests run inside InList, which makes a new library list under All Data, selects it so the items
 * made go there, and removes it afterwards. Dialogs that a job opens modally are answered from a
 * Windows Forms timer, because its ticks still run inside the dialog's modal loop; JoiningAll and
 * Choosing wrap that pattern. The AppLifeCycle collection makes xUnit run these tests one at a
 * time with the other tests that start the program.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The Edit menu's jobs on a list's data in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class EditMenuTests {
		/// <summary>
		/// Handlers are looked up as private instance methods and called with a null sender and
		/// empty EventArgs, as a click would pass them. A misspelt name makes GetMethod return
		/// null, so the call fails with a NullReferenceException. An exception thrown inside the
		/// handler arrives wrapped in a TargetInvocationException.
		/// </summary>
		private static void Click(object aTarget, string aHandler) {
			aTarget.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aTarget, new object[] { null, System.EventArgs.Empty });
		}

		private static void InList(string aName, System.Action<Selection_t> aTest) {
			Selection_t vSelection = bcapp::Module1.GetSelection();
			// The list is a new child of the library's All Data, so each test starts with an empty
			// list of its own.
			DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild(aName);
			try {
				// Selecting the list first makes it the place the Edit jobs read from and the
				// place where the items made in aTest land.
				vSelection.SelectDisplayGroup(vList.Id);
				aTest(vSelection);
			}
			finally {
				// The finally runs even when an assertion throws. The selection is emptied before
				// the list is removed, so it no longer holds the list's id when the list goes.
				vSelection.Clear();
				bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
			}
		}

		[Fact]
		public void SelectAllSelectsEveryRowAndCopyPutsTheirNamesOnTheClipboard() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Walks", aSelection => {
				// One 64-bit value built from two 32-bit halves, 45 in the high half and 7 in the
				// low, is passed by address as the native position; both waypoints share it.
				long vPosition = (45L << 32) | 7L;
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				// The list began empty, so Select All must pick up exactly the two waypoints just
				// made.
				Click(aMainForm, "HandleEditSelectionAllClicked");
				Assert.Equal(2u, aSelection.size());

				Click(aMainForm, "HandleEditCopyClicked");
				// Copy's text is compared with the keys of the folder data list's cache, one per
				// line joined with CRLF, so the row order on the clipboard must match the cache's
				// order.
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				Assert.Equal(string.Join("\r\n", vList.DataCache.CurrentCache.Keys.Select(aKey => aKey.Key)), Clipboard.GetText());
			}));
		}

		[Fact]
		public void FilterTrackByDistanceKeepsPointsTheDistanceApart() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Rides", aSelection => {
				// Eleven points ten metres apart northwards (1073 semicircles of latitude each).
				List<long> vPoints = Enumerable.Range(0, 11).Select(aIndex => (long)(500000000 + aIndex * 1073)).ToList();
				// The track goes into the selected list's store and is then made the selection,
				// which the filter dialog acts on.
				bcapp::Module1.InsertTrack(aSelection.DataStore(), "Filtered ride", vPoints);
				aSelection.Set(TrackTag_t.Track("Filtered ride"));

				// The dialog is built but never shown. Setting its controls and calling its OK
				// handler runs the filter directly, and the using block disposes it afterwards.
				using (TrackFilterDialog_t vDialog = new TrackFilterDialog_t(aMainForm)) {
					Control vDistance = vDialog.Controls.Find("mDistance", true).Single();
					((RadioButton)vDialog.Controls.Find("mDistanceOption", true).Single()).Checked = true;
					((NumericTextBox_t)vDistance).Value = 25;
					// The points are about ten metres apart, so keeping only points at least 25 m
					// from the last kept leaves indices 0, 3, 6 and 9. With the end point kept, as
					// the time filter below also shows, that makes the five expected.
					Click(vDialog, "HandleOkClicked");
				}
				Assert.Equal(5, TrackTag_t.Track("Filtered ride").Points);
			}));
		}

		[Fact]
		public void FilterTrackByTimeAndByMaximumPointsThinsTheTrackWithItsPointData() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Timed", aSelection => {
				// Shared by both filters: it picks the option's radio button, sets its number box
				// and presses OK on a dialog that is never shown.
				Action<string, string, decimal> vFilter = (aOption, aBox, aValue) => {
					using (TrackFilterDialog_t vDialog = new TrackFilterDialog_t(aMainForm)) {
						((RadioButton)vDialog.Controls.Find(aOption, true).Single()).Checked = true;
						((NumericTextBox_t)vDialog.Controls.Find(aBox, true).Single()).Value = aValue;
						Click(vDialog, "HandleOkClicked");
					}
				};
				// Four points 600 s apart: at least 900 s after the last kept, the 3rd stays, the 2nd goes.
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(aSelection.DataStore(), "Timed ride", Enumerable.Range(0, 4).Select(aIndex => (long)(500000000 + aIndex * 1073)).ToList());
				// The item behind the new id is fetched so that point times and elevations can be
				// added beside its points, one per point.
				bcapp::UserItem_t vTrack = bcapp::Module1.UserItemOf(vId);
				vTrack.Times.AddRange(Enumerable.Range(0, 4).Select(aIndex => new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc).AddSeconds(600 * aIndex)));
				// Each elevation marks its point, so the elevations left show which points
				// survived. 101 belongs to the second point, which is 600 s after the first and so
				// under 900 s from it.
				vTrack.Elevations.AddRange(new double?[] { 100, 101, 102, 103 });
				aSelection.Set(vId);
				vFilter("mTimeOption", "mTime", 900);
				Assert.Equal(new double?[] { 100, 102, 103 }, vTrack.Elevations);
				// Times are thinned together with the points, leaving three of the four.
				Assert.Equal(3, vTrack.Times.Count);

				// Six points with a bend at the 4th: three points keep the ends and the bend.
				vId = bcapp::Module1.InsertTrack(aSelection.DataStore(), "Bent ride", new List<long> { 0L, 1000L, 2000L, 3000L, 3000L + (1000L << 32), 3000L + (2000L << 32) });
				aSelection.Set(vId);
				// The Douglas option with a count of 3 must keep both ends plus the one point
				// farthest from the straight line between them.
				vFilter("mDouglasFilterOption", "mDouglasFilterPoints", 3);
				Assert.Equal(new[] { 0L, 3000L, 3000L + (2000L << 32) }, bcapp::Module1.UserItemOf(vId).Points);
			}));
		}
		[Fact]
		public void InvertSelectedTrackReversesItsPoints() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Out", aSelection => {
				// Each of the three points has an elevation and a name, so the check can see that
				// all three per-point lists are reversed together, the null elevation included.
				bcapp::gdb.TrackId_t* vId = bcapp::Module1.InsertTrack(aSelection.DataStore(), "Out and back", new List<long> { 1L, 2L, 3L });
				bcapp::Module1.UserItemOf(vId).Elevations.AddRange(new double?[] { 10, null, 30 });
				bcapp::Module1.UserItemOf(vId).PointNames.AddRange(new[] { "Out", "Turn", "Back" });
				aSelection.Set(vId);
				Click(aMainForm, "HandleInvertTrackClicked");
				Assert.Equal(new[] { 3L, 2L, 1L }, bcapp::Module1.UserItemOf(vId).Points);
				Assert.Equal(new double?[] { 30, null, 10 }, bcapp::Module1.UserItemOf(vId).Elevations);
				Assert.Equal(new[] { "Back", "Turn", "Out" }, bcapp::Module1.UserItemOf(vId).PointNames);
			}));
		}

		[Fact]
		public void CreateTrackFromRouteMakesATrackThroughTheRoutesPoints() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Ridges", aSelection => {
				// InsertRoute returns the new route's id, which becomes the selection the handler
				// turns into a track; the track is looked up by the route's name.
				aSelection.Set(bcapp::Module1.InsertRoute(aSelection.DataStore(), "Ridge walk", new List<long> { 1L, 2L }));
				Click(aMainForm, "HandleCreateTrackFromRouteClicked");
				// Two route points give a two-point track.
				Assert.Equal(2, TrackTag_t.Track("Ridge walk").Points);
			}));
		}

		/// <summary>Answers the join list that aAction opens with OK; its rows' names.</summary>
		private static List<string> JoiningAll(Action aAction) {
			// Filled on the first tick that finds the modal dialog, so the names are those the
			// dialog offered before OK was given.
			List<string> vRows = new List<string>();
			using (Timer vTimer = new Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					// Answered on every tick while it is up (the modal loop's start clears an answer given earlier).
					FeatureJoinDialog_t vDialog = Application.OpenForms.OfType<FeatureJoinDialog_t>().FirstOrDefault();
					// Only a dialog shown with ShowDialog is answered, since Modal is false for a
					// form shown any other way.
					if (vDialog != null && vDialog.Modal) {
						if (vRows.Count == 0) {
							vRows.AddRange(((ListBox)vDialog.Controls.Find("mFeatureView", true).Single()).Items.Cast<object>().Select(aRow => aRow.ToString()));
						}
						// Setting DialogResult on a modal form ends its ShowDialog loop, so
						// aAction can return.
						vDialog.DialogResult = DialogResult.OK;
					}
				};
				vTimer.Start();
				// aAction blocks in the dialog's modal loop. The timer's ticks run inside that
				// loop, which is why the answer can come from the tick handler.
				aAction();
			}
			// Empty when no join dialog appeared while aAction ran.
			return vRows;
		}

		[Fact]
		public void JoinSelectedRoutesAndTracksListThemByNameAndMakeOneOfAllTheirPoints() {
			// Two routes and two tracks are made; Select All picks all four, and each join takes
			// only its own kind.
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Joined", aSelection => {
				bcapp::Module1.InsertRoute(aSelection.DataStore(), "Morning", new List<long> { 1L, 2L });
				bcapp::Module1.InsertRoute(aSelection.DataStore(), "Evening", new List<long> { 3L });
				bcapp::Module1.InsertTrack(aSelection.DataStore(), "Up", new List<long> { 4L, 5L });
				bcapp::Module1.InsertTrack(aSelection.DataStore(), "Down", new List<long> { 6L });
				Click(aMainForm, "HandleEditSelectionAllClicked");
				// In the list's order.
				Assert.Equal(new[] { "Evening", "Morning" }, JoiningAll(() => Click(aMainForm, "HandleJoinRouteClicked")));
				// Select All runs again before the track join, so the selection covers the list's
				// items as they stand after the route join.
				Click(aMainForm, "HandleEditSelectionAllClicked");
				Assert.Equal(new[] { "Down", "Up" }, JoiningAll(() => Click(aMainForm, "HandleJoinTrackClicked")));

				bcapp::gdb.Database_t* vData = bcapp::Module1.StoreDatabase(aSelection.DataStore());
				// The joined item is taken as the last key of its table. Evening's point 3 comes
				// before Morning's 1 and 2, the same order in which the join list named the
				// routes.
				Assert.Equal(new[] { 3L, 1L, 2L }, bcapp::Module1.UserItemOf((void*)bcapp::Module1.UserTable("Routes", vData).Keys.Last()).Points);
				Assert.Equal(new[] { 6L, 4L, 5L }, bcapp::Module1.UserItemOf((void*)bcapp::Module1.UserTable("Tracks", vData).Keys.Last()).Points);
			}));
		}

			/// <summary>A small JPEG whose EXIF data says it was taken at aTaken.</summary>
		private static void WritePhoto(string aFile, string aTaken) {
			// An 8 by 8 bitmap saved as JPEG gives a plain image to splice the EXIF block into.
			MemoryStream vJpeg = new MemoryStream();
			using (Bitmap vBitmap = new Bitmap(8, 8)) {
				vBitmap.Save(vJpeg, ImageFormat.Jpeg);
			}
			// A little-endian TIFF block ("II", then 42 and the offset 8 of its one directory)
			// holds a single directory entry.
			MemoryStream vTiff = new MemoryStream();
			BinaryWriter vWriter = new BinaryWriter(vTiff);
			vWriter.Write(Encoding.ASCII.GetBytes("II"));
			vWriter.Write((ushort)42); vWriter.Write(8u); vWriter.Write((ushort)1);
			// The entry's ASCII text is 20 bytes long and starts at offset 26. That offset is the
			// 8-byte header, plus the 2-byte entry count, the 12-byte entry and the 4-byte zero
			// that ends the directory. aTaken in the 19-character form the tests pass, plus its
			// NUL, fills those 20 bytes.
			vWriter.Write((ushort)0x0132); vWriter.Write((ushort)2); vWriter.Write(20u); vWriter.Write(26u); vWriter.Write(0u);
			vWriter.Write(Encoding.ASCII.GetBytes(aTaken + "\0"));
			byte[] vImage = vJpeg.ToArray();
			// The APP1 segment's length counts its own two length bytes, the six bytes of Exif\0\0
			// and the TIFF block.
			int vLength = 2 + 6 + (int)vTiff.Length;
			// The segment is spliced in right after the JPEG's first two bytes, its start-of-image
			// marker, ahead of the rest of the saved image.
			File.WriteAllBytes(aFile, vImage.Take(2).Concat(new byte[] { 0xFF, 0xE1, (byte)(vLength >> 8), (byte)vLength }).Concat(Encoding.ASCII.GetBytes("Exif\0\0")).Concat(vTiff.ToArray()).Concat(vImage.Skip(2)).ToArray());
		}

		/// <summary>Browse opens the folder dialog on the typed folder, which is there, and Cancel keeps it in the box.</summary>
		[Fact]
		public void GeotagBrowseStartsInTheTypedFolderAndCancelKeepsIt() {
			// A unique folder that really exists, so the browse dialog has a real folder to start
			// in.
			string vFolder = Path.Combine(Path.GetTempPath(), "geotag-" + Guid.NewGuid());
			Directory.CreateDirectory(vFolder);
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				using (GeoTagDialog_t vDialog = new GeoTagDialog_t(aMainForm)) {
					// Shown without a modal loop so that its pages and their controls are live
					// while the test sets them.
					vDialog.Show();
					Control vBox = vDialog.Controls.Find("mPathTextBox", true).Single();
					vBox.Text = vFolder;
					// The location page's private folder dialog is read through reflection, so its
					// SelectedPath can be read while the browser is open.
					FolderBrowserDialog vBrowser = (FolderBrowserDialog)typeof(GeoTagLocationPage_t).GetField("mFolderBrowserDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vDialog.LocationPage);
					string vShownOn = null;
					using (Timer vTimer = new Timer { Interval = 100 }) {
						vTimer.Tick += delegate {
							// Forms are matched by the folder browser's title. ToArray takes a
							// copy because cancelling a form changes OpenForms.
							foreach (Form vForm in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Text == "Browse For Folder").ToArray()) {
								// SelectedPath is recorded while the browser is open, which shows
								// the folder it started in.
								vShownOn = vBrowser.SelectedPath;
								vForm.DialogResult = DialogResult.Cancel;
							}
						};
						vTimer.Start();
						Click(vDialog.LocationPage, "HandleBrowseClick");
					}
					Assert.Equal(vFolder, vShownOn);
					Assert.Equal(vFolder, vBox.Text);
				}
			});
			// Directory.Delete without recursion needs the folder empty, and nothing was written
			// into it.
			Directory.Delete(vFolder);
		}

		[Fact]
		public void GeotagPlacesAFoldersPhotosOnTheTrackByTimeAndRefusesAnEmptyFolder() {
			string vFolder = Path.Combine(Path.GetTempPath(), "geotag-" + Guid.NewGuid());
			Directory.CreateDirectory(vFolder);
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Photo walk", aSelection => {
				// A track north from 500000000 semicircles, a point every minute from 10:00 UTC.
				List<long> vPoints = Enumerable.Range(0, 3).Select(aIndex => (long)(500000000 + aIndex * 1000)).ToList();
				// Three times a minute apart, one per point, give the track the times the photos
				// are matched against.
				bcapp::Module1.UserItemOf(bcapp::Module1.InsertTrack(aSelection.DataStore(), "Walk with photos", vPoints)).Times.AddRange(Enumerable.Range(0, 3).Select(aIndex => new DateTime(2026, 12, 1, 10, aIndex, 0, DateTimeKind.Utc)));
				aSelection.Set(TrackTag_t.Track("Walk with photos"));
				using (GeoTagDialog_t vDialog = new GeoTagDialog_t(aMainForm)) {
					vDialog.Show();
					vDialog.Controls.Find("mPathTextBox", true).Single().Text = vFolder;
					// The folder is still empty here, so Next must leave the location page in
					// place. The next assertion checks this through the main layout's first
					// control.
					Click(vDialog, "HandleNextClicked");
					Assert.Same(vDialog.LocationPage, vDialog.Controls.Find("mMainLayout", true).Single().Controls[0]);

					// Photo a is taken halfway between the first and second points' times, and
					// photo b exactly at the second point's time.
					WritePhoto(Path.Combine(vFolder, "a.jpg"), "2026:12:01 10:00:30");
					WritePhoto(Path.Combine(vFolder, "b.jpg"), "2026:12:01 10:01:00");
					// Three more Next clicks walk the wizard to its results page. On each page any
					// create-waypoints box found is ticked; a page without one yields nothing to
					// tick.
					for (int vStep = 0; vStep < 3; vStep++) {
						foreach (CheckBox vCreateWaypoints in vDialog.Controls.Find("mCreateWaypointsOption", true)) {
							vCreateWaypoints.Checked = true;
						}
						Click(vDialog, "HandleNextClicked");
					}
					Assert.Same(vDialog.ResultsPage, vDialog.Controls.Find("mMainLayout", true).Single().Controls[0]);
					ListView vResults = (ListView)vDialog.ResultsPage.Controls.Find("mGeoTagResults", true).Single();
					// Photos are placed by time: a sits halfway between 500000000 and 500001000,
					// giving 500000500, and b takes the second point's 500001000.
					Assert.Equal(new[] { 500000500L, 500001000L }, bcapp::Module1.GeoTagPhotos(vDialog.GeoTaggedPhotos).Select(aPhoto => aPhoto.Position));
					// Only the first seven characters, the file name and its separator, are
					// compared. Substring throws if an item's text is shorter than that.
					Assert.Equal(new[] { "a.jpg: ", "b.jpg: " }, vResults.Items.Cast<ListViewItem>().Select(aItem => aItem.Text.Substring(0, 7)));
					// Each tagged photo has its photo waypoint, which offers a geotagged photo of it.
					Assert.Equal(Path.Combine(vFolder, "b.jpg"), WaypointTag_t.Waypoint("b").PhotoWaypoint.FilePath);
					// Selecting the waypoint named after b.jpg, without its extension, makes it
					// the active waypoint that the editor's visibility check looks at.
					aSelection.Set(WaypointTag_t.Waypoint("b"));
					Assert.True(bcapp::Module1.GetUserDataEditor().CreateGeotaggedPhotoFromActiveWaypointVisible());
				}
			}));
			// Recursive, since the photos are still in the folder.
			Directory.Delete(vFolder, true);
		}
			/// <summary>Answers the selection dialog that aAction opens by choosing the row named aDestination (closes it after 3 s without).</summary>
		private static void Choosing(string aDestination, Action aAction) {
			// Counts only the ticks on which the dialog is open but the row is not found. At 100
			// ms a tick, 30 of them make the 3 s in the summary.
			int vTicks = 0;
			using (Timer vTimer = new Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					DisplayGroupSelectionDialog_t vDialog = Application.OpenForms.OfType<DisplayGroupSelectionDialog_t>().FirstOrDefault();
					// While no dialog is open, vList stays null and vRow stays -1, so the tick
					// just waits.
					ListView vList = vDialog == null ? null : (ListView)vDialog.Controls.Find("mSelectLocationList", true).Single();
					// The index of the first row whose text equals aDestination, or -1 if there is
					// none.
					int vRow = vList == null ? -1 : Enumerable.Range(0, vList.Items.Count).Where(aIndex => vList.Items[aIndex].Text == aDestination).DefaultIfEmpty(-1).First();
					if (vRow >= 0) {
						// The timer is stopped before OK is pressed, so no later tick sees the
						// closing dialog.
						vTimer.Stop();
						vList.Items[vRow].Selected = true;
						((Button)vDialog.Controls.Find("mOkButton", true).Single()).PerformClick();
					}
					else if (vDialog != null && ++vTicks > 30) {
						vTimer.Stop();
						// Closing without a choice lets aAction return, so the test fails on its
						// assertion instead of hanging.
						vDialog.Close();
					}
				};
				vTimer.Start();
				aAction();
			}
		}

		[Fact]
		public void SendToCopiesTheSelectedDataToTheChosenList() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				// The target list is made outside InList so it outlives the source list's removal;
				// its own finally removes it.
				DisplayGroup_t vTarget = vLibrary.CreateChild("Send target");
				try {
					InList("Send source", aSelection => {
						long vPosition = (45L << 32) | 7L;
						bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
						bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
						Click(aMainForm, "HandleEditSelectionAllClicked");
						// Send To opens the selection dialog, which is answered with the target's
						// row.
						Choosing("Send target", () => Click(aMainForm, "HandleSendToItemClicked"));
						// Both waypoints must now be in the target's own store.
						Assert.Equal(2, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vTarget.DataStore)).Count);
					});
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vTarget);
				}
			});
		}

		/// <summary>Edit > Move To is offered only where the folder list's own menu offers it: not for All Data.</summary>
		[Fact]
		public void EditMoveToIsOfferedOnlyWhereTheFolderListsMenuOffersIt() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// All Data itself is selected, since that is the place where Move To must be off.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// The Edit menu is found as the top menu that holds the Move To item, not by its
				// text.
				ToolStripMenuItem vEdit = ((MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single()).Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.DropDownItems.Find("mEditMoveToMenuItem", false).Length > 0);
				// The item's Enabled state is read while the drop-down is open, as a user would
				// see it. The menu is then closed again.
				vEdit.ShowDropDown();
				bool vOffered = vEdit.DropDownItems.Find("mEditMoveToMenuItem", false).Single().Enabled;
				vEdit.HideDropDown();
				Assert.False(vOffered);
			});
		}

		/// <summary>
		/// Move To offers a list of another folder database outside the devices (a data device's
		/// outside the device manager, as a cloud storage account is; the engine finds and fills
		/// none here) and moves a library list there: its items go into that database and the list
		/// leaves the library.
		/// </summary>
		[Fact]
		public void MoveToMovesAListIntoAnotherFolderDatabase() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				// A removable-media group, built with a new handle, named and added to the group
				// manager, serves as the other folder database.
				RemovableMedia_t vCloud = new RemovableMedia_t(new bcapp::NativeInterop.RemovableMediaHandle(), false, null);
				vCloud.SetName("Cloud account");
				try {
					bcapp::Module1.GetDisplayGroupManager().AddDisplayGroup(vCloud, false);
					vCloud.Initialize();
					// A zero-filled native block is allocated, and a newly constructed database
					// pointer is written into it at byte offset 76. The block is then handed to
					// vCloud as its database.
					bcapp::gfi.Database_t* vData = (bcapp::gfi.Database_t*)bcapp::Module1.memset(bcapp::Module1.@new(276u), 0, 276);
					*(bcapp::gdb.Database_t**)((byte*)vData + 76) = bcapp::Module1.ConstructDatabase((bcapp::gdb.Database_t*)bcapp::Module1.@new(bcapp::Module1.SizeOfDatabase()));
					vCloud.Database(new bcapp::NativeInterop.DatabasePointer(vData));
					InList("Moved walks", aSelection => {
						// Kept so that, after the move, the manager can be checked for this very
						// list object.
						DisplayGroup_t vList = aSelection.SelectedDisplayGroup();
						long vPosition = (45L << 32) | 7L;
						bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
						bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
						// The cloud's root is the row named All Data in the selection dialog.
						Choosing("All Data", () => Click(aMainForm, "HandleMoveToItemClicked"));
						Assert.Equal(2, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vCloud.DataStore)).Count);
						// The moved list becomes the only child of the cloud's only child.
						Assert.Equal(new[] { "Moved walks" }, vCloud.Children.Single().Children.Select(aChild => aChild.Name));
						Assert.DoesNotContain(bcapp::Module1.GetDisplayGroupManager().Groups, aGroup => aGroup == vList);
					});
				}
				finally {
					// In the finally, the group is removed completely and disposed, so it does not
					// stay in the manager for later tests.
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(vCloud);
					vCloud.Dispose();
				}
			});
		}
	}
}
