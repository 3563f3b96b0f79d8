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
		static T Find<T>(Control aParent, string aName) where T : Control {
			return (T)aParent.Controls.Find(aName, true).Single();
		}

		/// <summary>
		/// The planner is one for the program's one main window: each test's window starts its own.
		/// </summary>
		static void WithPlanner(Action<MainForm_t> aTest) {
			typeof(TripPlannerManager_t).GetField("mInstance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
			LibraryListsTests.WithMainWindow(new string[0], aTest);
		}

		static T FindAll<T>(Control aParent) where T : Control {
			foreach (Control vChild in aParent.Controls) {
				T vFound = vChild as T ?? FindAll<T>(vChild);
				if (vFound != null) {
					return vFound;
				}
			}
			return null;
		}

		[Fact]
		public void TheWizardStartsAfreshAndAGroundTripNeedsAStartWhereAFlightDoesNot() {
			WithPlanner(aMainForm => {
				bcapp::Module1.SaveActivityProfile(0, "Driving", 0, string.Empty, false);
				TripPlannerManager_t.Instance.CreateNewTrip();
				TripPlannerAssistantPanel_t vPanel = FindAll<TripPlannerAssistantPanel_t>(aMainForm);
				vPanel.NumberOfDays = 4;
				TripPlannerManager_t.Instance.CreateNewTrip();
				Assert.Equal(1m, vPanel.NumberOfDays);

				int vAsked = 0;
				TripPlannerAssistantPanel_t.TripPlannerAddToTripEventHandler vCount = (aSender, aArgs) => vAsked++;
				vPanel.AddToTrip += vCount;
				try {
					Find<Button>(vPanel, "mContinueButton").PerformClick();
					ComboBox vTripType = Find<ComboBox>(vPanel, "mTripTypeCombo");
					vTripType.SelectedIndex = vTripType.Items.Count - 1;
					Assert.NotNull(vPanel.ActivityProfile);
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					Assert.Equal(0, vAsked);

					vTripType.SelectedIndex = 0;
					Assert.True(Find<RadioButton>(vPanel, "mFlightRadio").Visible);
					Find<Button>(vPanel, "mAddToTripButton").PerformClick();
					Assert.Equal(1, vAsked);
				}
				finally {
					vPanel.AddToTrip -= vCount;
				}
			});
		}

		[Fact]
		public void ExitTripPlannerClosesThePlannerAndTheWindowGoesOn() {
			WithPlanner(aMainForm => {
				TripPlannerManager_t.Instance.CreateNewTrip();
				Assert.True(TripPlannerManager_t.Instance.IsOpen());
				ToolStripMenuItem vPlanner = (ToolStripMenuItem)aMainForm.MainMenuStrip.Items.Find("mTripPlannerMenu", false).Single();
				vPlanner.DropDownItems.Find("mExitTripPlannerMenuItem", false).Single().PerformClick();
				Assert.False(TripPlannerManager_t.Instance.IsOpen());
				Assert.False(aMainForm.IsDisposed);
			});
		}

		[Fact]
		public void TheItineraryShowsTheTripsHubsAndDaysAndDeleteHubRemovesOne() {
			WithPlanner(aMainForm => {
				ListFolderTag_t vTrip = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateListFolder(true);
				ListFolderTag_t vFirst = vTrip.CreateListFolder(true);
				vFirst.CreateList(true, "Day A");
				vFirst.CreateList(true, "Day B");
				vTrip.CreateListFolder(true).CreateList(true, "Day C");

				TripPlannerManager_t.Instance.OpenTrip(vTrip);
				TripPlannerHubContainer_t[] vHubs = Hubs(aMainForm);
				Assert.Equal(2, vHubs.Length);
				Assert.Equal(3, aMainForm.Controls.Find("mDayLabel", true).Length);
				Assert.True(TripPlannerManager_t.Instance.IsDaySelected());

				TripPlannerManager_t.Instance.DeleteSelectedHub();
				Assert.Single(Hubs(aMainForm));
				Assert.Single(vTrip.Children);
				Assert.Equal(new[] { "1" }, aMainForm.Controls.Find("mDayLabel", true).Select(aLabel => aLabel.Text));
				TripPlannerManager_t.Instance.CloseTripPlanner();
				bcapp::Module1.GetDisplayGroupManager().DeleteDisplayGroup(vTrip);
			});
		}

		static TripPlannerHubContainer_t[] Hubs(Control aParent) {
			return aParent.Controls.Cast<Control>().SelectMany(aChild => aChild is TripPlannerHubContainer_t ? new[] { (TripPlannerHubContainer_t)aChild } : Hubs(aChild)).ToArray();
		}
	}
}
