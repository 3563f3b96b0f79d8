/*
 * Tests Edit > Undo and Redo in the main window, which LibraryListsTests.WithMainWindow opens for
 * each test. Each test makes waypoints, routes or tracks through Module1 and raises
 * Application.Idle after each group of edits, so that group closes as one undo step. Click runs a
 * private menu handler by reflection with a null sender. Listed reads the names the folder data
 * list's cache holds, so the assertions see what the window shows. Every test shares the program's
 * single store, selection and editor. After each test, whether it passes or throws, every waypoint
 * at cPosition is erased.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// Edit > Undo and Redo in the main window as the program starts it: each command's edits of the
	/// library are one step, undone and made again through the store (Application.Idle ends a command).
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class UndoRedoTests {
		/// <summary>
		/// Finds the non-public instance handler by name; a misspelt name gives a null method, and
		/// Invoke then throws. An exception thrown inside the handler reaches the test wrapped in a
		/// TargetInvocationException.
		/// </summary>
		private static void Click(MainForm_t aMainForm, string aHandler) {
			typeof(MainForm_t).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aMainForm, new object[] { null, EventArgs.Empty });
		}

		private static string[] Listed(MainForm_t aMainForm) {
			// Single throws unless exactly one control named mFolderDataList exists anywhere under
			// the form, since Find searches child controls too.
			FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
			// Reads Count keys from the cache in index order, so the array follows the list's
			// order; with two rows it returns Keys[0].Key, then Keys[1].Key.
			return Enumerable.Range(0, vList.DataCache.Count).Select(aIndex => vList.DataCache.CurrentCache.Keys[aIndex].Key).ToArray();
		}

		/// <summary>A waypoint of the library, shown in the data list, made as one command of its own.</summary>
		private static WaypointTag_t Waypoint(string aName) {
			// Selecting AllData and then going idle closes the selection as its own command, so
			// the insert below is a separate step and the new waypoint is listed.
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
			Application.RaiseIdle(EventArgs.Empty);
			// InsertWaypoint takes a pointer, so the constant is copied to a local whose address
			// can be taken.
			long vPosition = cPosition;
			bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), aName, (bcapp::geo.Position_t*)&vPosition);
			// This idle closes the insert as one step, so a later edit can be undone without
			// removing the waypoint.
			Application.RaiseIdle(EventArgs.Empty);
			return WaypointTag_t.Waypoint(aName);
		}

		/// <summary>The test in the main window; the waypoints it made (at Waypoint's position) go after it.</summary>
		private static void WithMainWindow(Action<MainForm_t> aTest) {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				try {
					aTest(aMainForm);
				}
				finally {
					// ToList collects the ids before erasing, so the table isn't changed while it
					// is being enumerated. Matching on the position also catches waypoints renamed
					// during the test.
					foreach (IntPtr vId in bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.Where(aId => bcapp::Module1.UserItemOf((void*)aId).Position == cPosition).ToList()) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vId);
					}
				}
			});
		}

		/// <summary>
		/// Every waypoint these tests make is put at this position, and cleanup erases by it, so
		/// any other waypoint at the same position would be erased too.
		/// </summary>
		private const long cPosition = (46L << 32) | 9L;

		[Fact]
		public void EditUndoBringsBackADeletedWaypointWithItsFieldsAndRedoDeletesItAgain() {
			WithMainWindow(aMainForm => {
				WaypointTag_t vTag = Waypoint("Undone spring");
				// Setting the description and then going idle makes the field edit a step of its
				// own, so the deleted waypoint must come back with it.
				vTag.Description = "cold water";
				Application.RaiseIdle(EventArgs.Empty);
				bcapp::Module1.GetSelection().Set(vTag);
				bcapp::Module1.DeleteSelectedData(bcapp::Module1.GetDataStore(), bcapp::Module1.GetSelection().DisplayDatabase());
				// The delete closes as one step, so Undo is enabled, and Redo is not, since
				// nothing has been undone yet.
				Application.RaiseIdle(EventArgs.Empty);
				Assert.DoesNotContain("Undone spring", Listed(aMainForm));
				UserDataEditor_t vEditor = bcapp::Module1.GetUserDataEditor();
				Assert.True(vEditor.UndoEnabled());
				Assert.False(vEditor.RedoEnabled());

				// Undo restores the waypoint and its description and fills Redo; the Redo below
				// deletes it again and leaves Redo empty.
				Click(aMainForm, "HandleEditUndoClicked");
				Assert.Contains("Undone spring", Listed(aMainForm));
				Assert.Equal("cold water", WaypointTag_t.Waypoint("Undone spring").Description);
				Assert.True(vEditor.RedoEnabled());

				Click(aMainForm, "HandleEditRedoClicked");
				Assert.DoesNotContain("Undone spring", Listed(aMainForm));
				Assert.False(vEditor.RedoEnabled());
			});
		}

		[Fact]
		public void ACommandsEditsAreOneStepStepsUndoInReverseOrderAndANewEditEmptiesRedo() {
			WithMainWindow(aMainForm => {
				WaypointTag_t vTag = Waypoint("First name");
				UserDataEditor_t vEditor = bcapp::Module1.GetUserDataEditor();
				// One command: a new name and notes (a change of key and two updates).
				vTag.Name = "Second name";
				vTag.Description = "notes";
				// A single idle after both the rename and the description makes them one step; the
				// altitude set next becomes a second step.
				Application.RaiseIdle(EventArgs.Empty);
				vTag.Altitude = 250;
				Application.RaiseIdle(EventArgs.Empty);

				// Undoes only the altitude, which goes back to NaN as on a new waypoint, while the
				// rename and the notes stay.
				vEditor.Undo();
				Assert.True(double.IsNaN(WaypointTag_t.Waypoint("Second name").Altitude));
				Assert.Equal("notes", WaypointTag_t.Waypoint("Second name").Description);
				// Undoes the rename and the notes together, so the old key is listed again with an
				// empty description.
				vEditor.Undo();
				Assert.Contains("First name", Listed(aMainForm));
				Assert.DoesNotContain("Second name", Listed(aMainForm));
				Assert.Equal(string.Empty, WaypointTag_t.Waypoint("First name").Description);

				vEditor.Redo();
				Assert.Equal("notes", WaypointTag_t.Waypoint("Second name").Description);
				Assert.True(vEditor.RedoEnabled());
				// A new edit after a Redo drops the redo step still left (the altitude), and
				// undoing it gives back Second name.
				WaypointTag_t.Waypoint("Second name").Name = "Third name";
				Assert.False(vEditor.RedoEnabled());
				vEditor.Undo();
				Assert.Contains("Second name", Listed(aMainForm));
			});
		}

		[Fact]
		public void AJoinDialogCancelledLeavesNoStepKeepsRedoAndUndoTakesBackTheEditBeforeIt() {
			WithMainWindow(aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				// A child list of AllData holds these tracks; the finally removes the list and
				// erases every track whose name starts with Unjoined.
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Not joined");
				try {
					vSelection.SelectDisplayGroup(vList.Id);
					Application.RaiseIdle(EventArgs.Empty);
					bcapp::Module1.InsertTrack(vSelection.DataStore(), "Unjoined up", new List<long> { 1L, 2L });
					bcapp::Module1.InsertTrack(vSelection.DataStore(), "Unjoined down", new List<long> { 3L });
					// The first two inserts close together as one step, and the third insert as
					// another.
					Application.RaiseIdle(EventArgs.Empty);
					bcapp::Module1.InsertTrack(vSelection.DataStore(), "Unjoined again", new List<long> { 4L });
					Application.RaiseIdle(EventArgs.Empty);
					// Undoing the third track leaves one step on Redo, and the cancelled join must
					// keep it.
					Click(aMainForm, "HandleEditUndoClicked");
					Click(aMainForm, "HandleEditSelectionAllClicked");
					// The modal join dialog blocks HandleJoinTrackClicked until it closes. This
					// timer ticks in the dialog's message loop and cancels the dialog once it is
					// shown modally.
					using (Timer vTimer = new Timer { Interval = 100 }) {
						vTimer.Tick += delegate {
							FeatureJoinDialog_t vDialog = Application.OpenForms.OfType<FeatureJoinDialog_t>().FirstOrDefault();
							if (vDialog != null && vDialog.Modal) {
								vDialog.DialogResult = DialogResult.Cancel;
								// The program may go idle after the dialog closes, before its caller rolls the join back.
								Application.RaiseIdle(EventArgs.Empty);
							}
						};
						vTimer.Start();
						Click(aMainForm, "HandleJoinTrackClicked");
					}
					Application.RaiseIdle(EventArgs.Empty);
					// After the cancel the two tracks are unchanged, in list order, and Redo is
					// still enabled, so the join left no step.
					Assert.Equal(new[] { "Unjoined down", "Unjoined up" }, Listed(aMainForm));
					Assert.True(bcapp::Module1.GetUserDataEditor().RedoEnabled());

					// Undo then takes back the step before the join, the first two inserts, which
					// leaves the list empty.
					Click(aMainForm, "HandleEditUndoClicked");
					Assert.Empty(Listed(aMainForm));
				}
				finally {
					vSelection.Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
					foreach (IntPtr vId in bcapp::Module1.UserTable("Tracks", bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore())).Keys.Where(aId => bcapp::Module1.UserItemName((void*)aId).StartsWith("Unjoined")).ToList()) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vId);
					}
				}
			});
		}

		/// <summary>The waypoint's properties window as Edit > Open shows it (following the active data, as another test may have left it not).</summary>
		private static Form OpenProperties(MainForm_t aMainForm, string aName) {
			bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
			bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
			bcapp::Module1.GetSelection().Set(WaypointTag_t.Waypoint(aName));
			Click(aMainForm, "HandlePropertiesClicked");
			// Single throws if no open window carries the name as its title, or if two do, for
			// example one left open by another test.
			return Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == aName);
		}

		[Fact]
		public void CtrlZInAPropertiesWindowsTextBoxIsTheBoxsAndElsewhereUndoesTheLastEdit() {
			WithMainWindow(aMainForm => {
				WaypointTag_t vTag = Waypoint("Typed over");
				vTag.Name = "Typed again";
				Application.RaiseIdle(EventArgs.Empty);
				Form vForm = OpenProperties(aMainForm, "Typed again");
				try {
					Func<bool> vCtrlZ = () => {
						// Builds a Ctrl+Z message aimed at the form and passes it to the form's
						// own ProcessCmdKey; the bool returned says whether the form handled the
						// key.
						Message vMessage = Message.Create(vForm.Handle, 0x100, (IntPtr)(Keys.Control | Keys.Z), IntPtr.Zero);
						return (bool)vForm.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vForm, new object[] { vMessage, Keys.Control | Keys.Z });
					};
					// With the name box focused, Ctrl+Z belongs to the box, so the library keeps
					// the rename.
					vForm.Controls.Find("mNameText", true).Single().Focus();
					vCtrlZ();
					Assert.Contains("Typed again", Listed(aMainForm));
					// With the only button focused, the form handles Ctrl+Z itself (true) and
					// undoes the rename.
					vForm.Controls.OfType<Button>().Single().Focus();
					Assert.True(vCtrlZ());
					Assert.Contains("Typed over", Listed(aMainForm));
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
				}
			});
		}

		/// <summary>A name typed in a waypoint's properties window, undone and done again: the window's name box follows, and a depth typed there next is the waypoint's; a route's and a track's tags (as their windows hold them) follow too.</summary>
		[Fact]
		public void APropertiesWindowShowsTheNameThatUndoAndRedoGiveBackAndAValueTypedNextIsKept() {
			WithMainWindow(aMainForm => {
				IntPtr vRoute = (IntPtr)bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Undone ridge", new[] { 0L, 1L << 20 });
				IntPtr vTrack = (IntPtr)bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Undone valley", new[] { 0L, 1L << 20 });
				WaypointTag_t vTag = Waypoint("Undone bridge");
				Form vForm = OpenProperties(aMainForm, "Undone bridge");
				try {
					Control vName = vForm.Controls.Find("mNameText", true).Single();
					// As the window's name box writes it.
					vTag.Name = "Undone bridgeZ";
					Application.RaiseIdle(EventArgs.Empty);
					// The name box follows each undo and redo without the window being reopened.
					Click(aMainForm, "HandleEditUndoClicked");
					Assert.Equal("Undone bridge", vName.Text);
					Click(aMainForm, "HandleEditRedoClicked");
					Assert.Equal("Undone bridgeZ", vName.Text);
					// After a last undo the window shows the old name, and the depth typed next is
					// saved under that name, so the window writes to the waypoint it now shows.
					Click(aMainForm, "HandleEditUndoClicked");
					vForm.Controls.Find("mDepth", true).Single().Text = "12 m";
					vForm.Controls.OfType<Button>().Single().PerformClick();
					Assert.Equal(12, bcapp::Module1.UserItemOf(bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Undone bridge")).Depth);

					RouteTag_t vRidge = RouteTag_t.Route("Undone ridge");
					TrackTag_t vValley = TrackTag_t.Track("Undone valley");
					// Each rename is undone, and the tag is then read back, so the tag itself must
					// hold the name that undo restored.
					foreach (Named_t vNamed in new Named_t[] { vRidge, vValley }) {
						string vOld = vNamed.Name;
						vNamed.Name = vOld + "Z";
						Application.RaiseIdle(EventArgs.Empty);
						Click(aMainForm, "HandleEditUndoClicked");
						Assert.Equal(vOld, vNamed.Name);
					}
					// Notes set through the tags after the undo must reach the items read by the
					// ids returned at insertion.
					vRidge.Notes = "wet";
					vValley.Notes = "dry";
					Assert.Equal("wet", bcapp::Module1.UserItemOf((void*)vRoute).Notes);
					Assert.Equal("dry", bcapp::Module1.UserItemOf((void*)vTrack).Notes);
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", vRoute);
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Tracks", vTrack);
				}
			});
		}

		/// <summary>Closed with nothing typed, a waypoint's properties window writes nothing (its unknown values, an elevation finer than shown, no display mode): no new Modified time, no step; a depth typed there is kept.</summary>
		[Fact]
		public void AWaypointsPropertiesClosedUntouchedChangeNothingAndADepthTypedThereIsKept() {
			WithMainWindow(aMainForm => {
				Waypoint("No elevation");
				// The altitude has more decimals than the window shows; after an untouched close
				// it must still read 123.456, not a rounded value written back.
				Waypoint("Untouched").Altitude = 123.456;
				Application.RaiseIdle(EventArgs.Empty);
				Func<string, bcapp::UserItem_t> vItemOf = aName => bcapp::Module1.UserItemOf(bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), aName));
				bcapp::UserItem_t vItem = vItemOf("Untouched");
				try {
					foreach (string vName in new[] { "No elevation", "Untouched" }) {
						// Reads the Modified time before the window opens; the same time after the
						// close and an idle shows that the window wrote nothing.
						DateTime vModified = bcapp::EngineStandIn_t.Answer<DateTime>("WaypointModified", vItemOf(vName).Id);
						OpenProperties(aMainForm, vName).Controls.OfType<Button>().Single().PerformClick();
						Application.RaiseIdle(EventArgs.Empty);
						Assert.Equal(vModified, bcapp::EngineStandIn_t.Answer<DateTime>("WaypointModified", vItemOf(vName).Id));
					}
					Assert.Equal(123.456, vItem.Altitude);
					Assert.Null(vItem.DisplayMode);
					// The last step is still the elevation's.
					bcapp::Module1.GetUserDataEditor().Undo();
					Assert.True(double.IsNaN(vItem.Altitude));

					Form vForm = OpenProperties(aMainForm, "Untouched");
					// Typing a depth writes only the depth: DisplayMode is still null afterwards.
					vForm.Controls.Find("mDepth", true).Single().Text = "12 m";
					vForm.Controls.OfType<Button>().Single().PerformClick();
					Assert.Equal(12, vItem.Depth);
					Assert.Null(vItem.DisplayMode);
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
				}
			});
		}
	}
}
