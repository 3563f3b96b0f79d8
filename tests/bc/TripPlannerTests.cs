/*
 * Drives the program's trip planner through its real main window, the way a user would, and checks
 * the result both on screen and in the data store. Each test gets its setup from nested helpers:
 * WithTrip runs inside WithPlaces, which runs inside WithPlanner, which runs inside
 * LibraryListsTests.WithMainWindow. Each layer adds state and removes it again in a finally block.
 * User input is faked by calling Control's non-public handlers through reflection (Raise, Press,
 * Key) and by PerformClick on menu items. The planner is a shared static singleton, so tests in
 * the "AppLifeCycle" collection, which xUnit runs one at a time, each start by resetting it.
 */
extern alias bcapp;
using System;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The trip planner in the main window as the program starts it (run under Xvfb): the wizard,
	/// the itinerary of a trip's folders and lists, and leaving the planner.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class TripPlannerTests {
		/// <summary>
		/// Controls.Find with searchAllChildren true searches the whole subtree. Single throws
		/// unless exactly one control carries the name, so a name reused anywhere under aParent
		/// fails the test. The cast throws if the control is of another type.
		/// </summary>
		static T Find<T>(Control aParent, string aName) where T : Control {
			return (T)aParent.Controls.Find(aName, true).Single();
		}

		/// <summary>
		/// The planner is one for the program's one main window: each test's window starts its own,
		/// behind the map-purchase gate, with a detailed map the test keeps in the stand-in.
		/// </summary>
		static void WithPlanner(Action<MainForm_t> aTest) {
			// Reflection sets the private static mInstance to null before the window is made. This
			// must come first, so that the planner this window uses is its own and not one left
			// behind by an earlier test's window.
			typeof(TripPlannerManager_t).GetField("mInstance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				try {
					// Called inside the try so that the finally clears the kept map even if the
					// test throws. A map left behind would let the next test pass the map-purchase
					// gate.
					bcapp::Module1.KeepDetailedMapForTests();
					aTest(aMainForm);
				}
				finally {
					// Clears the "InstalledDetailedMap" entry after every test.
					// WithoutADetailedMapNewTrip... relies on this, since it doesn't use
					// WithPlanner and expects no detailed map.
					bcapp::EngineStandIn_t.Keep("InstalledDetailedMap", null, null);
				}
			});
		}

		/// <summary>
		/// Depth-first search in Controls order that returns the first control of type T, or null
		/// when the subtree has none. Despite the name, it returns a single control.
		/// </summary>
		static T FindAll<T>(Control aParent) where T : Control {
			foreach (Control vChild in aParent.Controls) {
				// "as" gives null for a child of another type, so ?? searches that child's own
				// subtree only when the child itself is not a T.
				T vFound = vChild as T ?? FindAll<T>(vChild);
				if (vFound != null) {
					return vFound;
				}
			}
			return null;
		}

		[Fact]
		public void WithoutADetailedMapNewTripShowsTheMapPurchaseMessageAndOpensNothing() {
			// The same reset as in WithPlanner, but KeepDetailedMapForTests is not called, so New
			// Trip meets the map-purchase gate.
			typeof(TripPlannerManager_t).GetField("mInstance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				string vMessage = null;
				// A WinForms Timer ticks on the UI thread's message loop, so it can find and
				// answer the dialog while the menu click is still running. It polls every 50 ms
				// and stops at the first dialog it finds, so it answers only once.
				using (Timer vAnswer = new Timer { Interval = 50 }) {
					vAnswer.Tick += delegate {
						TripPlannerMapPurchaseDialog_t vDialog = Application.OpenForms.OfType<TripPlannerMapPurchaseDialog_t>().FirstOrDefault();
						if (vDialog != null) {
							vAnswer.Stop();
							// The label text is read before DialogResult is set, because setting
							// DialogResult on a form shown modally closes it.
							vMessage = vDialog.Label.Text;
							vDialog.DialogResult = DialogResult.OK;
						}
					};
					vAnswer.Start();
					ClickPlannerMenu(aMainForm, "mNewTripMenuItem");
				}
				// If the dialog never appeared, vMessage is still null and this assertion fails.
				Assert.Contains("detailed map", vMessage);
				Assert.False(TripPlannerManager_t.Instance.IsOpen());
			});
		}

		[Fact]
		public void TheWizardStartsAfreshAndRefusesATripWithoutItsPlacesAPickRevertedOrAnEmptyFlight() {
			WithPlaces(aMainForm => {
				// Saves a profile named Driving. Picking the trip type combo's last entry then
				// gives the panel the ActivityProfile that is asserted non-null below.
				bcapp::Module1.SaveActivityProfile(0, "Driving", 0, string.Empty, false);
				TripPlannerManager_t.Instance.CreateNewTrip();
				TripPlannerAssistantPanel_t vPanel = FindAll<TripPlannerAssistantPanel_t>(aMainForm);
				vPanel.NumberOfDays = 4;
				// The second CreateNewTrip must set the same panel object, captured above, back to
				// one day. This shows that the wizard starts afresh rather than keeping the
				// earlier answers.
				TripPlannerManager_t.Instance.CreateNewTrip();
				Assert.Equal(1m, vPanel.NumberOfDays);

				int vAsked = 0;
				// Counts how often AddToTrip is raised; every refusal below checks the count is
				// still 0. The handler is removed in the finally so it does not outlive the test.
				TripPlannerAssistantPanel_t.TripPlannerAddToTripEventHandler vCount = (aSender, aArgs) => vAsked++;
				vPanel.AddToTrip += vCount;
				try {
					// As in WithTrip, Continue is clicked before the trip type and places are set.
					Find<Button>(vPanel, "mContinueButton").PerformClick();
					ComboBox vTripType = Find<ComboBox>(vPanel, "mTripTypeCombo");
					// The last trip type is used for a land trip. Index 0, chosen further down, is
					// the one that shows mFlightRadio.
					vTripType.SelectedIndex = vTripType.Items.Count - 1;
					Assert.NotNull(vPanel.ActivityProfile);
					// Add To Trip lies under the place boxes, inside the panel (Mono gives each hidden page a cell of its own).
					Func<string, System.Drawing.Rectangle> vBounds = aName => vPanel.RectangleToClient(Find<Control>(vPanel, aName).RectangleToScreen(Find<Control>(vPanel, aName).ClientRectangle));
					// The button must lie wholly below the destination box and wholly inside the
					// panel's client area.
					Assert.True(vBounds("mAddToTripButton").Top > vBounds("mDestinationTextBox").Bottom && vPanel.ClientRectangle.Contains(vBounds("mAddToTripButton")));
					// With no place picked at all, Add To Trip must not raise AddToTrip.
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					Assert.Equal(0, vAsked);

					// A start picked and reverted is no start.
					PickPlace(vPanel, "mStartingLocationTextBox", "Harbor");
					PickPlace(vPanel, "mDestinationTextBox", "Lake");
					Find<Button>(vPanel, "mRevertStartingLocButton").PerformClick();
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					Assert.Equal(0, vAsked);

					// A flight with neither a departure nor a destination is refused too.
					Find<Button>(vPanel, "mRevertDestSelectedButton").PerformClick();
					vTripType.SelectedIndex = 0;
					Assert.True(Find<RadioButton>(vPanel, "mFlightRadio").Visible);
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					Assert.Equal(0, vAsked);
				}
				finally {
					vPanel.AddToTrip -= vCount;
					// Runs in the finally so that a failing assertion does not leave the wizard
					// open for the next test.
					TripPlannerManager_t.Instance.CloseTripPlanner();
				}
			});
		}

		[Fact]
		public void ExitTripPlannerClosesThePlannerAndTheWindowGoesOn() {
			WithPlanner(aMainForm => {
				TripPlannerManager_t.Instance.CreateNewTrip();
				Assert.True(TripPlannerManager_t.Instance.IsOpen());
				// Goes through the real menu item rather than calling CloseTripPlanner. The next
				// check shows that leaving the planner does not dispose the main window.
				ClickPlannerMenu(aMainForm, "mExitTripPlannerMenuItem");
				Assert.False(TripPlannerManager_t.Instance.IsOpen());
				Assert.False(aMainForm.IsDisposed);
			});
		}

		/// <summary>
		/// Finds a non-public instance method on Control by name, with exactly one parameter whose
		/// type is aArgs.GetType(). Callers must therefore pass the exact EventArgs type the method
		/// declares, or GetMethod returns null and the call throws. Invoke dispatches virtually, so
		/// a subclass's override runs.
		/// </summary>
		static void Raise(Control aControl, string aMethod, EventArgs aArgs) {
			typeof(Control).GetMethod(aMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { aArgs.GetType() }, null).Invoke(aControl, new object[] { aArgs });
		}

		/// <summary>
		/// As a user picks a place: the box is entered, the text typed and searched with Enter, and
		/// the first suggestion clicked.
		/// </summary>
		static void PickPlace(Control aPanel, string aBox, string aText) {
			TextBox vBox = Find<TextBox>(aPanel, aBox);
			// The form is activated first because Focus returns false when the control cannot take
			// focus. The assertion on the next line catches that case.
			aPanel.FindForm().Activate();
			Assert.True(vBox.Focus());
			vBox.Text = aText;
			// Text is set before the Return key-up is raised, so the handler searches the new
			// text.
			Raise(vBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
			// Exactly one suggestion-list form must be open. Its first item must contain the typed
			// text, and the click at (2, 2) lands at the top of the list box, on that first item.
			SuggestionListBox_t vList = Application.OpenForms.OfType<SuggestionList_t>().Single().Controls.OfType<SuggestionListBox_t>().Single();
			Assert.Contains(aText, vList.Items[0].ToString());
			Raise(vList, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
		}

		/// <summary>
		/// The library's waypoints Harbor and Lake (some 40 km north of it), which go again after the test.
		/// </summary>
		static unsafe void WithPlaces(Action<MainForm_t> aTest) {
			WithPlanner(aMainForm => {
				// Each position is a 64-bit value whose address is passed as a Position_t*. Harbor
				// gets 0 and Lake gets vNorth; the summary gives how far apart they are.
				long vPosition = 0, vNorth = 1L << 22;
				// The returned waypoint ids are kept as IntPtr so they can sit in an array and be
				// erased afterwards. The positions are stack locals, so their addresses stay valid
				// for the call.
				IntPtr[] vPlaces = { (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Harbor", (bcapp::geo.Position_t*)&vPosition), (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Lake", (bcapp::geo.Position_t*)&vNorth) };
				try {
					aTest(aMainForm);
				}
				finally {
					// Erased in the finally so that a later WithPlaces does not find two waypoints
					// with each name.
					foreach (IntPtr vPlace in vPlaces) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vPlace);
					}
				}
			});
		}

		/// <summary>
		/// Among the places, a profile and a two-day trip by it from Harbor to Lake made as a user
		/// makes it.
		/// </summary>
		static void WithTrip(Action<MainForm_t, TripFolderTag_t> aTest) {
			WithPlaces(aMainForm => {
				// Records the profile ids that exist before the test, so the cleanup deletes only
				// the profiles created during it.
				System.Collections.Generic.List<int> vProfiles = new System.Collections.Generic.List<int>();
				bcapp::Module1.GetActivityProfileIds(vProfiles);
				try {
					bcapp::Module1.SaveActivityProfile(0, "Driving", 0, string.Empty, false);
					TripPlannerManager_t.Instance.CreateNewTrip();
					TripPlannerAssistantPanel_t vPanel = FindAll<TripPlannerAssistantPanel_t>(aMainForm);
					// Two days give the "Day 1" and "Day 2" folders that the tests index as
					// Children[0] and Children[1] of the hub.
					vPanel.NumberOfDays = 2;
					Find<Button>(vPanel, "mContinueButton").PerformClick();
					ComboBox vTripType = Find<ComboBox>(vPanel, "mTripTypeCombo");
					vTripType.SelectedIndex = vTripType.Items.Count - 1;
					PickPlace(vPanel, "mStartingLocationTextBox", "Harbor");
					PickPlace(vPanel, "mDestinationTextBox", "Lake");
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					// Add To Trip makes the new trip the current one. Its folder is looked up by
					// CurrentTripFolderId, and the cast throws if that folder is not a trip.
					aTest(aMainForm, (TripFolderTag_t)bcapp::Module1.GetFeatures().ListFolder(TripPlannerManager_t.Instance.CurrentTripFolderId));
				}
				finally {
					// Runs in the finally, so a failing test still leaves neither its trip nor an
					// open planner for the next test.
					TripPlannerManager_t.Instance.DeleteTrip();
					TripPlannerManager_t.Instance.CloseTripPlanner();
					// The profile goes too: the profiles' ids are few (other tests take free ones).
					System.Collections.Generic.List<int> vAfter = new System.Collections.Generic.List<int>();
					bcapp::Module1.GetActivityProfileIds(vAfter);
					// Except gives only the ids that appeared during the test; profiles that
					// existed before are kept.
					foreach (int vProfile in vAfter.Except(vProfiles)) {
						bcapp::Module1.DeleteActivityProfile(vProfile);
					}
				}
			});
		}

		static void ClickPlannerMenu(Form aMainForm, string aItem) {
			// Find with false searches only the menu strip's top-level items and then only the
			// Trip Planner menu's direct items. Single requires exactly one match. PerformClick
			// runs the item's Click without opening the menu.
			ToolStripMenuItem vPlanner = (ToolStripMenuItem)aMainForm.MainMenuStrip.Items.Find("mTripPlannerMenu", false).Single();
			vPlanner.DropDownItems.Find(aItem, false).Single().PerformClick();
		}

		[Fact]
		public unsafe void AddToTripMakesTheTripOfThePlacesPickedAmongTheLibrarysWaypointsAndDeleteTripRemovesIt() {
			WithTrip((aMainForm, aTrip) => {
				Assert.True(TripPlannerManager_t.Instance.IsShowingItinerary());
				// The trip is named after its destination, Lake, and gets one hub holding the two
				// days.
				Assert.Equal("Lake Trip", aTrip.Name);
				TripHubFolderTag_t vHub = (TripHubFolderTag_t)aTrip.Children.Single();
				Assert.Equal(new[] { "Day 1", "Day 2" }, vHub.Children.Select(aDay => aDay.Name));
				// Reads the first day's stops from the data store by list id rather than from the
				// screen, so this checks what Add To Trip saved.
				Assert.Equal(new[] { "Harbor", "Lake" }, bcapp::Module1.GetItineraryWaypoints(((ListTag_t)vHub.Children[0]).ListId).Select(aId => bcapp::Module1.UserItemName((void*)aId)));
				Assert.Single(Hubs(aMainForm));
				// The itinerary's first day lists its stops.
				Assert.Equal(new[] { "Harbor", "Lake" }, aMainForm.Controls.Find("mDataPanel", true).SelectMany(aPanel => aPanel.Controls.OfType<UserListWaypointItem_t>()).Select(aStop => aStop.NameLabel.Text));
				Assert.True(bcapp::Module1.HasRecentTrips());

				ClickPlannerMenu(aMainForm, "mDeleteTripMenuItem");
				// After Delete Trip the folder has no parent, so it has left the folder tree.
				// HasRecentTrips also turns false.
				Assert.Null(aTrip.Parent);
				Assert.False(bcapp::Module1.HasRecentTrips());
			});
		}

		/// <summary>Add Hub, as a user adds the trip's second hub: from Lake to Harbor.</summary>
		static void AddHub(Form aMainForm) {
			ClickPlannerMenu(aMainForm, "mAddHubMenuItem");
			TripPlannerAssistantPanel_t vPanel = FindAll<TripPlannerAssistantPanel_t>(aMainForm);
			// No Continue click is needed here, unlike in WithTrip: PickPlace asserts that each
			// box can take focus, so the place boxes must already be showing.
			Assert.True(Find<Button>(vPanel, "mCancelButton").Visible);
			ComboBox vTripType = Find<ComboBox>(vPanel, "mTripTypeCombo");
			vTripType.SelectedIndex = vTripType.Items.Count - 1;
			PickPlace(vPanel, "mStartingLocationTextBox", "Lake");
			PickPlace(vPanel, "mDestinationTextBox", "Harbor");
			Find<Button>(vPanel, "mAddToTripButton").PerformClick();
		}

		/// <summary>A left press on the control, as a click begins.</summary>
		static void Press(Control aControl) {
			// Only a left-button down is raised, with no up or click. The tests show this is
			// enough to pick a stop, a day or a hub.
			Raise(aControl, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
		}

		[Fact]
		public void AddHubAddsTheDestinationPickedToTheTripAsItsNextHub() {
			WithTrip((aMainForm, aTrip) => {
				AddHub(aMainForm);
				// Each hub is named after its destination, and hubs keep the order in which they
				// were added.
				Assert.Equal(new[] { "Lake", "Harbor" }, aTrip.Children.Select(aHub => aHub.Name));
				// The second hub's day is named on from the first hub's two, as the itinerary numbers it.
				Assert.Equal(new[] { "Day 3" }, aTrip.Children[1].Children.Select(aDay => aDay.Name));
				Assert.Equal(2, Hubs(aMainForm).Length);
			});
		}

		[Fact]
		public void AClickPicksAStopADayOrAHubAndDeleteHubDeletesTheHubPicked() {
			WithTrip((aMainForm, aTrip) => {
				AddHub(aMainForm);
				// Takes the first stop row in control order across all day panels, which is Harbor
				// in Day 1.
				UserListWaypointItem_t vStop = aMainForm.Controls.Find("mDataPanel", true).SelectMany(aPanel => aPanel.Controls.OfType<UserListWaypointItem_t>()).First();
				// The stop's name is picked, not edited, by the first click.
				Press(vStop.NameLabel.Controls.Find("mTheLabel", true).Single());
				Assert.True(TripPlannerManager_t.Instance.IsWaypointSelected() && vStop.IsSelected);
				Assert.False(vStop.NameLabel.IsInEditMode);
				Press(aMainForm.Controls.Find("mDayLabel", true).Single(aLabel => aLabel.Text == "2"));
				Assert.True(TripPlannerManager_t.Instance.IsDaySelected());

				// Hubs returns hubs in control order, so index 1 is the Harbor hub that AddHub
				// added.
				Press(Hubs(aMainForm)[1].Controls.Find("mHubName", true).Single().Controls.Find("mTheLabel", true).Single());
				Assert.True(TripPlannerManager_t.Instance.IsHubSelected());
				// Delete Hub removes the picked Harbor hub and leaves only Lake.
				ClickPlannerMenu(aMainForm, "mDeleteHubMenuItem");
				Assert.Equal(new[] { "Lake" }, aTrip.Children.Select(aHub => aHub.Name));
			});
		}

		[Fact]
		public void TheItineraryShowsTheTripsHubsAndDaysAndAfterTheFirstHubIsDeletedTheRemainingDayIsDay1InTheItineraryTheFolderListAndThePrintedPage() {
			WithTrip((aMainForm, aTrip) => {
				AddHub(aMainForm);
				Assert.Equal(2, Hubs(aMainForm).Length);
				// Three day labels: two from the first hub and one from the added hub.
				Assert.Equal(3, aMainForm.Controls.Find("mDayLabel", true).Length);
				Assert.True(TripPlannerManager_t.Instance.IsDaySelected());

				// Pressing the first hub's day-count label picks that hub, so Delete Hub removes
				// Lake. The Harbor hub's day, which was Day 3, must then be numbered 1 everywhere.
				Press(Hubs(aMainForm)[0].Controls.Find("mNumDaysLabel", true).Single());
				ClickPlannerMenu(aMainForm, "mDeleteHubMenuItem");
				Assert.Single(Hubs(aMainForm));
				Assert.Equal(new[] { "1" }, aMainForm.Controls.Find("mDayLabel", true).Select(aLabel => aLabel.Text));
				Assert.Equal("Day 1", aTrip.Children.Single().Children.Single().Name);
				Assert.Contains("<h2>Harbor</h2><h3>Day 1</h3>", PrintItinerary(aMainForm));
			});
		}

		/// <summary>The itinerary's stop rows and the day rows by their number.</summary>
		static UserListWaypointItem_t Stop(Form aMainForm, string aDay, string aName) {
			// Single throws if the day has no stop row with that name or has two, so calling this
			// also asserts the stop is in that day.
			return Day(aMainForm, aDay).Controls.Find("mDataPanel", true).Single().Controls.OfType<UserListWaypointItem_t>().Single(aStop => aStop.NameLabel.Text == aName);
		}

		static TripPlannerDayList_t Day(Form aMainForm, string aDay) {
			Control vDay = aMainForm.Controls.Find("mDayLabel", true).Single(aLabel => aLabel.Text == aDay);
			// Walks up from the day's number label to the day list that holds it.
			while (!(vDay is TripPlannerDayList_t)) {
				vDay = vDay.Parent;
			}
			return (TripPlannerDayList_t)vDay;
		}

		/// <summary>
		/// The day's stops in data-store order, independent of what the screen shows.
		/// </summary>
		static unsafe string[] Stops(ListTag_t aDay) {
			return bcapp::Module1.GetItineraryWaypoints(aDay.ListId).Select(aId => bcapp::Module1.UserItemName((void*)aId)).ToArray();
		}

		/// <summary>The Edit menu's item as the menu opens it.</summary>
		static ToolStripItem EditItem(Form aMainForm, string aItem) {
			ToolStripMenuItem vEdit = (ToolStripMenuItem)aMainForm.MainMenuStrip.Items.Find("mEditMenu", false).Single();
			// Opening and closing the drop-down runs the menu's opening handling, so the item's
			// Enabled state matches the current pick rather than an old one.
			vEdit.ShowDropDown();
			vEdit.HideDropDown();
			return vEdit.DropDownItems.Find(aItem, false).Single();
		}

		[Fact]
		public void AStopsMenuOrEditCopyCopiesItCutsAndDeletesItPasteOnAStopOrDayPutsItThereAndEditCutAndCopyAreOffForTheOnlyStopOfADay() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0], vSecond = (ListTag_t)aTrip.Children[0].Children[1];
				// Controls[0] is the stop row's first child, where a press picks the stop.
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				Stop(aMainForm, "1", "Lake").CopyMenuItem.PerformClick();
				Press(Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single());
				// Day 2 is empty, so pasting onto its heading makes Lake its only stop, while Day
				// 1 keeps its copy.
				Day(aMainForm, "2").PasteMenuItem.PerformClick();
				Assert.Equal(new[] { "Lake" }, Stops(vSecond));

				Press(Stop(aMainForm, "1", "Harbor").Controls[0]);
				Stop(aMainForm, "1", "Harbor").CutMenuItem.PerformClick();
				Press(Stop(aMainForm, "2", "Lake").Controls[0]);
				// Pasting onto day 2's Lake puts Harbor after it, giving Lake, Harbor. Because
				// this was a cut, Day 1 is left with only Lake.
				Stop(aMainForm, "2", "Lake").PasteMenuItem.PerformClick();
				Assert.Equal(new[] { "Lake" }, Stops(vFirst));
				Assert.Equal(new[] { "Lake", "Harbor" }, Stops(vSecond));

				// Edit > Copy copies a stop of a day's route.
				Press(Stop(aMainForm, "2", "Harbor").Controls[0]);
				EditItem(aMainForm, "mEditCopyMenuItem").PerformClick();
				Press(Day(aMainForm, "1").Controls.Find("mDayLabel", true).Single());
				Day(aMainForm, "1").PasteMenuItem.PerformClick();
				Assert.Equal(new[] { "Lake", "Harbor" }, Stops(vFirst));

				Press(Stop(aMainForm, "2", "Lake").Controls[0]);
				Stop(aMainForm, "2", "Lake").DeleteMenuItem.PerformClick();
				Assert.Equal(new[] { "Harbor" }, Stops(vSecond));
				// Day 2's panel must show a single row as well, so the screen follows the data
				// after the delete.
				Assert.Single(Day(aMainForm, "2").Controls.Find("mDataPanel", true).Single().Controls.OfType<UserListWaypointItem_t>());
				Press(Stop(aMainForm, "2", "Harbor").Controls[0]);
				// Cut and Copy must be off once Harbor is the only stop of its day.
				Assert.False(EditItem(aMainForm, "mEditCutMenuItem").Enabled);
				Assert.False(EditItem(aMainForm, "mEditCopyMenuItem").Enabled);
			});
		}

		[Fact]
		public unsafe void CtrlZInTheItineraryBringsBackADeletedStopInItsDayAndCtrlYDeletesItAgain() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0];
				// Raises Application.Idle by hand so that idle handlers run here, between the
				// steps, as they would in a running message loop.
				Application.RaiseIdle(EventArgs.Empty);
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				Stop(aMainForm, "1", "Lake").DeleteMenuItem.PerformClick();
				Application.RaiseIdle(EventArgs.Empty);
				Assert.Equal(new[] { "Harbor" }, Stops(vFirst));
				// The stop leaves the day's list too; the library keeps it.
				Assert.Equal(new[] { "Harbor" }, bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(vFirst.DataStore)).Keys.Select(aId => bcapp::Module1.UserItemName((void*)aId)));
				Assert.NotEqual(IntPtr.Zero, (IntPtr)bcapp::Module1.FindWaypointId(bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()), "Lake"));

				// Ctrl+Z must restore Lake in three places: the day list, the day's route and the
				// rows on screen.
				Key(Day(aMainForm, "1"), Keys.Control | Keys.Z);
				Assert.Equal(new[] { "Harbor", "Lake" }, Stops(vFirst));
				Assert.Equal(new[] { "Harbor", "Lake" }, RouteStops(vFirst));
				Assert.Equal(new[] { "Harbor", "Lake" }, Day(aMainForm, "1").Controls.Find("mDataPanel", true).Single().Controls.OfType<UserListWaypointItem_t>().Select(aStop => aStop.NameLabel.Text));
				Key(Day(aMainForm, "1"), Keys.Control | Keys.Y);
				Assert.Equal(new[] { "Harbor" }, Stops(vFirst));

				// The day's only stop deleted and brought back: the day, with no route before or after, shows it.
				Press(Stop(aMainForm, "1", "Harbor").Controls[0]);
				Stop(aMainForm, "1", "Harbor").DeleteMenuItem.PerformClick();
				Application.RaiseIdle(EventArgs.Empty);
				// Undoing the delete of a day's only stop must bring its row back in a day that
				// has no route before or after it.
				Key(Day(aMainForm, "1"), Keys.Control | Keys.Z);
				Assert.Equal(new[] { "Harbor" }, Day(aMainForm, "1").Controls.Find("mDataPanel", true).Single().Controls.OfType<UserListWaypointItem_t>().Select(aStop => aStop.NameLabel.Text));
			});
		}

		[Fact]
		public void ADaysRouteOpensWithItsStopsAndItsSliderShowsTimeAndDistanceGrowingAlongIt() {
			WithTrip((aMainForm, aTrip) => {
				// AddPOIControl is the day's route panel. Its track bar walks along the day's
				// route.
				RouteTraversalPanel_t vSlider = Day(aMainForm, "1").AddPOIControl;
				// The time (minutes) and distance at a step of the slider.
				Func<int, double[]> vAt = aStep => {
					vSlider.RouteTrackBarValue = aStep;
					// The text must read "h:mm", two spaces, a distance, a space and a unit. For
					// "1:05  12.5 km" the lambda returns 65 minutes and 12.5. The regex admits
					// only '.' as the decimal point, so the number is parsed with the invariant
					// culture.
					System.Text.RegularExpressions.Match vText = System.Text.RegularExpressions.Regex.Match(vSlider.LocationTimeAndDistance, @"^(\d+):(\d\d)  ([\d.]+) \S+$");
					Assert.True(vText.Success, vSlider.LocationTimeAndDistance);
					return new[] { int.Parse(vText.Groups[1].Value) * 60.0 + int.Parse(vText.Groups[2].Value), double.Parse(vText.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture) };
				};
				// Reads the text at the middle step and at the last step. Time must be above zero
				// halfway, and both time and distance must grow toward the end.
				double[] vHalf = vAt(vSlider.RouteTrackBarSteps / 2), vEnd = vAt(vSlider.RouteTrackBarSteps);
				Assert.True(vHalf[0] > 0 && vHalf[0] < vEnd[0] && vHalf[1] < vEnd[1]);

				Press(Day(aMainForm, "1").Controls.Find("mDayLabel", true).Single());
				// Another test may have left the properties window suspended: it follows the active data again.
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
				try {
					// Advanced opens the properties window titled "Day 1". SubItems[1] of each row
					// in its route stop list is the stop's name.
					Day(aMainForm, "1").AdvancedMenuItem.PerformClick();
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == "Day 1").Controls.Find("mRouteStopsList", true).Single();
					Assert.Equal(new[] { "Harbor", "Lake" }, new[] { vStops.Items[0].SubItems[1].Text, vStops.Items[1].SubItems[1].Text });
				}
				finally {
					// Runs in the finally so that a failing assertion does not leave the
					// properties window open for later tests.
					LibraryDataTests.ClosePropertiesWindow();
				}
			});
		}

		[Fact]
		public unsafe void SearchAlongADaysRouteFindsThePlacesNearerTheRouteFirst() {
			WithTrip((aMainForm, aTrip) => {
				// Meadow lies some 10 km east of Harbor, Midway halfway along the route to Lake.
				long vEast = 1L << 52, vHalfway = 1L << 21;
				IntPtr[] vPlaces = { (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Meadow", (bcapp::geo.Position_t*)&vEast), (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Midway", (bcapp::geo.Position_t*)&vHalfway) };
				try {
					RouteTraversalPanel_t vPanel = Day(aMainForm, "1").AddPOIControl;
					aMainForm.Activate();
					Assert.True(vPanel.SearchNearCityTextBox.Focus());
					// Search along the route is switched on before typing, so results are ranked
					// by distance from the route.
					vPanel.SearchAlongRoute = true;
					vPanel.SearchNearCityTextBox.Text = "M";
					Raise(vPanel.SearchNearCityTextBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
					SuggestionListBox_t vList = Application.OpenForms.OfType<SuggestionList_t>().Single().Controls.OfType<SuggestionListBox_t>().Single();
					// "M" matches both new places. Only the first word of each of the first two
					// items is compared, so whatever follows a name in an item is ignored, and
					// Midway must rank above Meadow.
					Assert.Equal(new[] { "Midway", "Meadow" }, vList.Items.Cast<object>().Take(2).Select(aItem => aItem.ToString().Split(' ')[0]));
				}
				finally {
					foreach (IntPtr vPlace in vPlaces) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vPlace);
					}
				}
			});
		}

		[Fact]
		public void PrintItineraryWritesTheTripsPageWithItsHubsDaysAndStops() {
			WithTrip((aMainForm, aTrip) => {
				// An exact fragment of the page: the trip heading, then the hub, then each day
				// with its stops in an ordered list. The empty Day 2 is the last heading.
				Assert.Contains("<h1>Lake Trip</h1><h2>Lake</h2><h3>Day 1</h3><ol><li>Harbor</li><li>Lake</li></ol><h3>Day 2</h3>", PrintItinerary(aMainForm));
			});
		}

		/// <summary>The page that Print Itinerary writes.</summary>
		static string PrintItinerary(Form aMainForm) {
			ClickPlannerMenu(aMainForm, "mPrintItineraryMenuItem");
			// The path is read from the planner's private mPrintingTempPath, so the test reads the
			// same file the menu item wrote.
			return System.IO.File.ReadAllText((string)typeof(TripPlannerManager_t).GetField("mPrintingTempPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(TripPlannerManager_t.Instance));
		}

		[Fact]
		public void ATripDoubleClickedInTheFolderListIsTheCurrentTripThatPrintsAndDeletesWithAllItsRows() {
			WithTrip((aMainForm, aTrip) => {
				// The planner is left first, so that the trip has to be opened from the folder
				// list.
				ClickPlannerMenu(aMainForm, "mExitTripPlannerMenuItem");
				FolderList_t vFolders = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// Picks out the rows whose Tag is the trip, one of its hubs or one of their days,
				// compared by reference. The rows are read again after each change.
				Func<ListViewItem[]> vTripRows = () => vFolders.Items.Cast<ListViewItem>().Where(aRow => aRow.Tag == aTrip || aTrip.Children.Any(aHub => aRow.Tag == aHub || aHub.Children.Contains(aRow.Tag))).ToArray();
				ListViewItem[] vRows = vTripRows();
				Assert.Equal(new[] { "Lake Trip", "Lake", "Day 1", "Day 2" }, vRows.Select(aRow => aRow.Text));

				// A click selects the trip's row, then the double-click there opens it.
				LibraryDataTests.ClickRow(vFolders, vRows[0].Index, MouseButtons.Left);
				// The double-click is raised on the list itself after the click has selected the
				// trip's row, so the list acts on the selected row.
				Raise(vFolders, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal(aTrip.ListFolderId, TripPlannerManager_t.Instance.CurrentTripFolderId);
				Assert.Contains("<h1>Lake Trip</h1>", PrintItinerary(aMainForm));

				ClickPlannerMenu(aMainForm, "mDeleteTripMenuItem");
				// ListViewItem is compared by reference here, so no row object shown for the trip
				// may remain in the list.
				Assert.Empty(vFolders.Items.Cast<ListViewItem>().Intersect(vRows));
				// The selection leaves the deleted trip for All Data, its row and the data list's header.
				Assert.Same(bcapp::Module1.qvp().AllData, bcapp::Module1.GetSelection().SelectedDisplayGroup());
				Assert.Same(bcapp::Module1.qvp().AllData, vFolders.SelectedItems.Cast<ListViewItem>().Single().Tag);
			});
		}

		/// <summary>
		/// The stop dragged over the control (at aY in it) and dropped there, as the day list takes a
		/// drag; before the drop, the day's stops panel paints the drop marker at aMarkerY, if given.
		/// </summary>
		static void Drop(UserListWaypointItem_t aStop, Control aOnto, int aY, int aMarkerY = -1) {
			// Walks up to the day list, because that is where the drag handlers are raised,
			// whatever control the stop is dropped on.
			Control vDay = aOnto;
			while (!(vDay is TripPlannerDayList_t)) {
				vDay = vDay.Parent;
			}
			// DragEventArgs carries screen coordinates, so the point (4, aY) in the target control
			// is converted to the screen first.
			System.Drawing.Point vAt = aOnto.PointToScreen(new System.Drawing.Point(4, aY));
			DragEventArgs vArgs = new DragEventArgs(new DataObject(aStop), 1, vAt.X, vAt.Y, DragDropEffects.All, DragDropEffects.None);
			// The stop row travels inside a DataObject. DragOver must choose Move from the allowed
			// effects, or the drop below would be refused.
			Raise(vDay, "OnDragOver", vArgs);
			Assert.Equal(DragDropEffects.Move, vArgs.Effect);
			if (aMarkerY >= 0) {
				Control vPanel = vDay.Controls.Find("mDataPanel", true).Single();
				using (System.Drawing.Bitmap vImage = new System.Drawing.Bitmap(vPanel.Width, vPanel.Height))
				using (System.Drawing.Graphics vGraphics = System.Drawing.Graphics.FromImage(vImage)) {
					// The stops panel paints into an off-screen bitmap. The pixel at x 8, y
					// aMarkerY in panel coordinates must be in the Highlight colour of the drop
					// marker.
					Raise(vPanel, "OnPaint", new PaintEventArgs(vGraphics, vPanel.ClientRectangle));
					Assert.Equal(System.Drawing.SystemColors.Highlight.ToArgb(), vImage.GetPixel(8, aMarkerY).ToArgb());
				}
			}
			// The same arguments are passed to DragDrop, so it sees the effect that DragOver set.
			Raise(vDay, "OnDragDrop", vArgs);
		}

		static unsafe string[] RouteStops(ListTag_t aDay) {
			// The names of the points on the day's route object, as opposed to Stops, which reads
			// the day's list. Comparing the two shows the route follows the list.
			return bcapp::Module1.UserItemOf(bcapp::Module1.GetTripDayRoute(aDay.ListId)).PointNames.ToArray();
		}

		[Fact]
		public void AStopDroppedInItsDayOrOnAnotherDayMovesThereAndAReopenedTripKeepsTheOrder() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0], vSecond = (ListTag_t)aTrip.Children[0].Children[1];
				// Over the lower half of Lake the marker shows below it, where Harbor goes.
				UserListWaypointItem_t vLake = Stop(aMainForm, "1", "Lake");
				// Y is 3 pixels above Lake's bottom edge, which is in its lower half. The marker
				// is expected at Lake.Bottom in the panel's coordinates.
				Drop(Stop(aMainForm, "1", "Harbor"), vLake, vLake.Height - 3, vLake.Bottom);
				Assert.Equal(new[] { "Lake", "Harbor" }, Stops(vFirst));
				Assert.Equal(new[] { "Lake", "Harbor" }, RouteStops(vFirst));
				// The moved stop stays picked after the drop.
				Assert.True(Stop(aMainForm, "1", "Harbor").IsSelected);

				// The empty second day takes Harbor, dropped on its date.
				Drop(Stop(aMainForm, "1", "Harbor"), Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single(), 2);
				Assert.Equal(new[] { "Lake" }, Stops(vFirst));
				Assert.Equal(new[] { "Harbor" }, Stops(vSecond));

				ClickPlannerMenu(aMainForm, "mExitTripPlannerMenuItem");
				// The trip is reopened from its folder. Each Stop call throws unless that stop is
				// in that day, so the two calls act as the assertions.
				TripPlannerManager_t.Instance.OpenTrip(aTrip);
				Stop(aMainForm, "1", "Lake");
				Stop(aMainForm, "2", "Harbor");
			});
		}

		[Fact]
		public void MoveUpAndMoveDownSwapAStopWithItsNeighbourAndTheDaysRouteFollows() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0];
				// Move Up is off for the first stop and Move Down is off for the last stop.
				Assert.False(Stop(aMainForm, "1", "Harbor").MoveUpMenuItem.Enabled || Stop(aMainForm, "1", "Lake").MoveDownMenuItem.Enabled);
				// Move Down is on for Harbor, and Lake's own Move Up button is on.
				Assert.True(Stop(aMainForm, "1", "Harbor").MoveDownMenuItem.Enabled && Stop(aMainForm, "1", "Lake").MoveUpButton.Enabled);
				Stop(aMainForm, "1", "Harbor").MoveDownMenuItem.PerformClick();
				Assert.Equal(new[] { "Lake", "Harbor" }, Stops(vFirst));
				Assert.Equal(new[] { "Lake", "Harbor" }, RouteStops(vFirst));

				// The picked stop's own button moves it back up.
				Press(Stop(aMainForm, "1", "Harbor").Controls[0]);
				// The Move Up button is on the row itself. The row must stay picked after the
				// move.
				Stop(aMainForm, "1", "Harbor").MoveUpButton.PerformClick();
				Assert.Equal(new[] { "Harbor", "Lake" }, RouteStops(vFirst));
				Assert.True(Stop(aMainForm, "1", "Harbor").IsSelected);
			});
		}

		[Fact]
		public unsafe void OptimizeDayPutsTheDaysStopsInTheOrderOfTheShortestRoute() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0];
				// Between Harbor and Lake (due north), Far lies nearer Lake than Near does.
				long vNear = 1L << 20, vFar = 3L << 20;
				// The stop positions are inserted the same way as in WithPlaces.
				IntPtr[] vPlaces = { (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Near", (bcapp::geo.Position_t*)&vNear), (IntPtr)bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Far", (bcapp::geo.Position_t*)&vFar) };
				try {
					foreach (IntPtr vPlace in vPlaces) {
						// Each place is inserted at index 1. Near goes first, giving Harbor, Near,
						// Lake; Far then goes in front of it, giving Harbor, Far, Near, Lake.
						bcapp::Module1.InsertWaypointInItinerary(vFirst.ListId, (bcapp::gdb.WaypointId_t*)vPlace, 1, null);
					}
					Assert.Equal(new[] { "Harbor", "Far", "Near", "Lake" }, Stops(vFirst));
					// With the day's route open (its Advanced), its stops list follows the new order.
					Press(Day(aMainForm, "1").Controls.Find("mDayLabel", true).Single());
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					Day(aMainForm, "1").AdvancedMenuItem.PerformClick();
					// The window is captured before Optimize Day, so the check afterwards reads
					// the same window's list.
					Form vWindow = Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == "Day 1");
					Day(aMainForm, "1").OptimizeDayMenuItem.PerformClick();
					Assert.Equal(new[] { "Harbor", "Near", "Far", "Lake" }, Stops(vFirst));
					Assert.Equal(new[] { "Harbor", "Near", "Far", "Lake" }, RouteStops(vFirst));
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)vWindow.Controls.Find("mRouteStopsList", true).Single();
					// The stop list is virtual, so rows are read by index up to VirtualListSize.
					Assert.Equal(new[] { "Harbor", "Near", "Far", "Lake" }, Enumerable.Range(0, vStops.VirtualListSize).Select(aIndex => vStops.Items[aIndex].SubItems[1].Text));
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
					foreach (IntPtr vPlace in vPlaces) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Waypoints", vPlace);
					}
				}
			});
		}

		[Fact]
		public void AddDayAndAddDayBeforeOrAfterAddAnEmptyDayThereThatTakesAStopAndTheDaysAreNamedOn() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0];
				Hubs(aMainForm)[0].AddDayButton.PerformClick();
				// The hub's Add Day button appends a third day. Add Day Before on day 1 then puts
				// a new day in front of it, which makes the original first day number 2.
				Day(aMainForm, "1").AddDayBeforeMenuItem.PerformClick();
				// Day "2" is now the original first day, so Add Day After puts an empty day
				// between it and the old Day 2. The order becomes new, original, new, old Day 2,
				// appended, and every day is renamed in order.
				Day(aMainForm, "2").AddDayAfterMenuItem.PerformClick();
				Assert.Equal(new[] { "Day 1", "Day 2", "Day 3", "Day 4", "Day 5" }, aTrip.Children[0].Children.Select(aDay => aDay.Name));
				Assert.Same(vFirst, aTrip.Children[0].Children[1]);
				Assert.Equal(new[] { "1", "2", "3", "4", "5" }, aMainForm.Controls.Find("mDayLabel", true).Select(aLabel => aLabel.Text));
				Assert.Contains("<h3>Day 1</h3><ol></ol><h3>Day 2</h3><ol><li>Harbor</li><li>Lake</li></ol><h3>Day 3</h3><ol></ol>", PrintItinerary(aMainForm));
				// The folder list must show the renamed days as well.
				Assert.Equal(new[] { "Day 1", "Day 2", "Day 3", "Day 4", "Day 5" }, ((FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single()).Items.Cast<ListViewItem>().Select(aRow => aRow.Text).Where(aText => aText.StartsWith("Day ")));

				Press(Stop(aMainForm, "2", "Lake").Controls[0]);
				Stop(aMainForm, "2", "Lake").CopyMenuItem.PerformClick();
				Press(Day(aMainForm, "3").Controls.Find("mDayLabel", true).Single());
				// Day 3 is the empty day that Add Day After made, and it takes the pasted stop.
				Day(aMainForm, "3").PasteMenuItem.PerformClick();
				Assert.Equal(new[] { "Lake" }, Stops((ListTag_t)aTrip.Children[0].Children[2]));
			});
		}

		[Fact]
		public unsafe void ADaysRouteIsNamedAfterItsDayAndRenamedInItsPropertiesKeepsItsDay() {
			WithTrip((aMainForm, aTrip) => {
				AddHub(aMainForm);
				// Deleting the Lake hub leaves the Harbor hub's single day. Its route must then be
				// named after the day's new number.
				Press(Hubs(aMainForm)[0].Controls.Find("mNumDaysLabel", true).Single());
				ClickPlannerMenu(aMainForm, "mDeleteHubMenuItem");
				ListTag_t vDay = (ListTag_t)aTrip.Children.Single().Children.Single();
				Assert.Equal("Day 1", bcapp::Module1.UserItemName(bcapp::Module1.GetTripDayRoute(vDay.ListId)));

				Press(Day(aMainForm, "1").Controls.Find("mDayLabel", true).Single());
				// Another test may have left the properties window suspended: it follows the active data again.
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
				bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
				try {
					Day(aMainForm, "1").AdvancedMenuItem.PerformClick();
					TextBox vName = (TextBox)Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == "Day 1").Controls.Find("mName", true).Single();
					vName.Text = "Scenic";
					// The Validating handler is raised by hand to commit the new name, as leaving
					// the box would.
					Raise(vName, "OnValidating", new System.ComponentModel.CancelEventArgs());
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
				}
				Assert.Equal("Scenic", bcapp::Module1.UserItemName(bcapp::Module1.GetTripDayRoute(vDay.ListId)));
				RouteTraversalPanel_t vSlider = Day(aMainForm, "1").AddPOIControl;
				// The slider must still show time and distance after the rename, so the renamed
				// route stays tied to its day.
				vSlider.RouteTrackBarValue = vSlider.RouteTrackBarSteps;
				Assert.Matches(@"^\d+:\d\d  ", vSlider.LocationTimeAndDistance);

				// A day added after the rename must still take a pasted stop.
				Hubs(aMainForm)[0].AddDayButton.PerformClick();
				Press(Stop(aMainForm, "1", "Harbor").Controls[0]);
				Stop(aMainForm, "1", "Harbor").CopyMenuItem.PerformClick();
				Press(Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single());
				Day(aMainForm, "2").PasteMenuItem.PerformClick();
				Assert.Equal(new[] { "Harbor" }, Stops((ListTag_t)aTrip.Children[0].Children[1]));
			});
		}

		[Fact]
		public unsafe void AStopsShowOnMapSelectsItsWaypointAndCentresTheMapOnIt() {
			WithTrip((aMainForm, aTrip) => {
				bcapp::geo.Position_t vCentre;
				bcapp::Module1.GetMapCenter(&vCentre);
				// Reads the first 32 bits of the map centre and compares them with 1 << 22, the
				// value Lake was inserted with in WithPlaces. The map must not start out centred
				// there, so the later equality shows that Show On Map moved it.
				Assert.NotEqual(1 << 22, *(int*)&vCentre);
				Stop(aMainForm, "1", "Lake").ShowOnMapMenuItem.PerformClick();
				bcapp::Module1.GetMapCenter(&vCentre);
				Assert.Equal(1 << 22, *(int*)&vCentre);
				Assert.Equal("Lake", bcapp::Module1.UserItemName(bcapp::Module1.GetActiveData().ActiveWaypointId()));
			});
		}

		/// <summary>The name typed in the picked stop's edit box, ended with Return.</summary>
		static void TypeName(UserListWaypointItem_t aStop, string aName) {
			// StartRename puts the stop's name label into edit mode, which exposes its
			// mTheTextBox.
			aStop.StartRename();
			TextBox vBox = Find<TextBox>(aStop.NameLabel, "mTheTextBox");
			vBox.Text = aName;
			// Return is raised as a key-down on the box to end the edit.
			Raise(vBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
		}

		[Fact]
		public void AStopsNameTypedInItsRowRenamesItsWaypointAndAnEmptyNameBringsTheOldOneBack() {
			WithTrip((aMainForm, aTrip) => {
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				TypeName(Stop(aMainForm, "1", "Lake"), "Lakeside");
				Assert.Equal(new[] { "Harbor", "Lakeside" }, Stops((ListTag_t)aTrip.Children[0].Children[0]));
				// A name of only a space must be refused, and the row must keep its last name.
				TypeName(Stop(aMainForm, "1", "Lakeside"), " ");
				Assert.Equal("Lakeside", Stop(aMainForm, "1", "Lakeside").NameLabel.Text);
			});
		}

		/// <summary>A key pressed while the control has the focus, as the window hands it up through its parents.</summary>
		static void Key(Control aControl, Keys aKeys) {
			// The message's wParam holds only the key code, with the modifiers masked off, while
			// keyData carries the full keys with Ctrl. Reading Handle creates the control's handle
			// if it does not exist yet.
			object[] vArgs = { Message.Create(aControl.Handle, 0x100, (IntPtr)(aKeys & Keys.KeyCode), IntPtr.Zero), aKeys };
			// Control.ProcessCmdKey is called through reflection on the given control. It hands
			// unhandled keys up to the parent's ProcessCmdKey, so the row, day or window that
			// handles the key gets it.
			typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aControl, vArgs);
		}

		[Fact]
		public void TheItinerarysKeysCopyPasteCutCancelACutAndDeleteThePickedStopButLeaveATextBoxItsKeys() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0];
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				Key(Stop(aMainForm, "1", "Lake"), Keys.Control | Keys.C);
				Control vDay2 = Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single();
				Press(vDay2);
				Key(vDay2, Keys.Control | Keys.V);
				Assert.Equal(new[] { "Lake" }, Stops((ListTag_t)aTrip.Children[0].Children[1]));

				UserListWaypointItem_t vHarbor = Stop(aMainForm, "1", "Harbor");
				Press(vHarbor.Controls[0]);
				Key(vHarbor, Keys.Control | Keys.X);
				// Ctrl+X only marks the stop as cut until a paste; Escape drops the mark.
				Assert.True(vHarbor.IsCut);
				Key(vHarbor, Keys.Escape);
				Assert.False(vHarbor.IsCut);

				vHarbor.StartRename();
				// Delete pressed while the rename box is open belongs to the text box and must not
				// delete the stop.
				Key(Find<TextBox>(vHarbor.NameLabel, "mTheTextBox"), Keys.Delete);
				Assert.Equal(new[] { "Harbor", "Lake" }, Stops(vFirst));
				Key(vHarbor, Keys.Delete);
				Assert.Equal(new[] { "Lake" }, Stops(vFirst));
			});
		}

		static Control Focused(Control aParent) {
			// Depth-first search that returns the control which has the focus, or null if none
			// under aParent. Keys are sent there, just where a real key press would land.
			return aParent.Focused ? aParent : aParent.Controls.Cast<Control>().Select(Focused).FirstOrDefault(aFound => aFound != null);
		}

		[Fact]
		public void AClickOnAnotherDaysHeadingPicksThatDayEmptyOrNotAndTheKeysThenPasteACutStopIntoIt() {
			WithTrip((aMainForm, aTrip) => {
				ListTag_t vFirst = (ListTag_t)aTrip.Children[0].Children[0], vSecond = (ListTag_t)aTrip.Children[0].Children[1];
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				Key(Focused(aMainForm), Keys.Control | Keys.C);
				Press(Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single());
				Key(Focused(aMainForm), Keys.Control | Keys.V);
				Assert.Equal(new[] { "Lake" }, Stops(vSecond));

				Press(Stop(aMainForm, "1", "Harbor").Controls[0]);
				// Cut with the key from the focused control. Pressing day 2's heading must then
				// pick the day.
				Key(Focused(aMainForm), Keys.Control | Keys.X);
				Press(Day(aMainForm, "2").Controls.Find("mDayLabel", true).Single());
				Assert.True(TripPlannerManager_t.Instance.IsDaySelected());
				Key(Focused(aMainForm), Keys.Control | Keys.V);
				// Pasting onto a day that already has stops adds Harbor after Lake. Because this
				// was a cut, Day 1 is left with only Lake.
				Assert.Equal(new[] { "Lake", "Harbor" }, Stops(vSecond));
				Assert.Equal(new[] { "Lake" }, Stops(vFirst));
			});
		}

		[Fact]
		public void ADayJustAddedHasTheFocusAndTheKeysPasteACopiedStopIntoIt() {
			WithTrip((aMainForm, aTrip) => {
				Press(Stop(aMainForm, "1", "Lake").Controls[0]);
				Key(Focused(aMainForm), Keys.Control | Keys.C);
				Hubs(aMainForm)[0].AddDayButton.PerformClick();
				// The new day must take the focus itself, not a text box, so Ctrl+V reaches the
				// itinerary.
				Assert.IsNotType<TextBox>(Focused(aMainForm));
				Key(Focused(aMainForm), Keys.Control | Keys.V);
				// The appended day is third in the hub, so it is Children[2].
				Assert.Equal(new[] { "Lake" }, Stops((ListTag_t)aTrip.Children[0].Children[2]));

				Day(aMainForm, "1").AddDayBeforeMenuItem.PerformClick();
				Key(Focused(aMainForm), Keys.Control | Keys.V);
				// The day added before Day 1 becomes Children[0]. The focus moves to it, so it
				// takes the paste.
				Assert.Equal(new[] { "Lake" }, Stops((ListTag_t)aTrip.Children[0].Children[0]));
			});
		}

		[Fact]
		public void TheDaySearchsMoreRowReadsMoreResults() {
			WithTrip((aMainForm, aTrip) => {
				RouteTraversalPanel_t vPanel = Day(aMainForm, "1").AddPOIControl;
				aMainForm.Activate();
				Assert.True(vPanel.SearchNearCityTextBox.Focus());
				vPanel.SearchNearCityTextBox.Text = "a";
				Raise(vPanel.SearchNearCityTextBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
				SuggestionListBox_t vList = Application.OpenForms.OfType<SuggestionList_t>().Single().Controls.OfType<SuggestionListBox_t>().Single();
				// "a" matches enough places that the list ends with a "More results" row.
				Assert.Equal("More results", vList.Items.Cast<object>().Last().ToString());
			});
		}

		[Fact]
		public void EmptyingTheDaySearchsTextClosesItsSuggestionList() {
			WithTrip((aMainForm, aTrip) => {
				TextBox vBox = Day(aMainForm, "1").AddPOIControl.SearchNearCityTextBox;
				aMainForm.Activate();
				Assert.True(vBox.Focus());
				vBox.Text = "a";
				Raise(vBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
				// The suggestion list form is captured while it shows. The same form must be
				// hidden once the text is emptied and Return raised again.
				SuggestionList_t vList = Application.OpenForms.OfType<SuggestionList_t>().Single();
				Assert.True(vList.Visible);
				vBox.Text = string.Empty;
				Raise(vBox, "OnKeyUp", new KeyEventArgs(Keys.Return));
				Assert.False(vList.Visible);
			});
		}

		static TripPlannerHubContainer_t[] Hubs(Control aParent) {
			// Collects hub containers in control order and does not look for hubs inside a hub.
			return aParent.Controls.Cast<Control>().SelectMany(aChild => aChild is TripPlannerHubContainer_t ? new[] { (TripPlannerHubContainer_t)aChild } : Hubs(aChild)).ToArray();
		}
	}
}
