extern alias bcapp;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using bcapp::measurement;
using Xunit;

namespace Tests.bc {
	/// <summary>Options > Units and Activity Profiles: what OK keeps survives a restart, Cancel keeps the old.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class OptionsTests {
		[Fact]
		public void CustomUnitsKeptWithOkSurviveARestartAndUnitsLeftWithCancelAreNot() {
			ApplicationOptions_t vOptions = bcapp::Module1.GetUserSettings().ApplicationOptions;
			string vKept = vOptions.MeasurementUnits;
			bool vMetric = bcapp::Module1.UnitsAreMetric;
			try {
				bcapp::Module1.UnitsAreMetric = false;
				using (UnitsOptionPanel_t vCancelled = new UnitsOptionPanel_t()) {
					vCancelled.MeasurementOptions.MeasurementSystem = SystemType_t.eMetric;
				}
				Assert.False(bcapp::Module1.UnitsAreMetric);

				// Custom enables the unit boxes, which show the units' names; metric elevations with
				// statute distances are what the program then shows.
				using (UnitsOptionPanel_t vPanel = new UnitsOptionPanel_t()) {
					System.Windows.Forms.ComboBox vElevation = (System.Windows.Forms.ComboBox)vPanel.Controls.Find("mElevationCombo", true)[0];
					Assert.False(vElevation.Enabled);
					vPanel.MeasurementOptions.MeasurementSystem = SystemType_t.eCustom;
					Assert.True(vElevation.Enabled);
					vPanel.MeasurementOptions.Elevation = ElevationUnits_t.eMetric;
					vPanel.MeasurementOptions.Temperature = TemperatureUnits_t.eStatute;
					Assert.Equal("Meters", vElevation.GetItemText(vElevation.SelectedItem));
					vPanel.UpdateAppOptions(vOptions, new CancelEventArgs());
				}
				vOptions.Save();
				Assert.Equal(new[] { "1000 m", "10.00 mi" }, new[] { bcapp::Module1.FormatElevation(1000), bcapp::Module1.FormatDistance(16093.44) });

				MeasurementOptions_t vRestarted = new MeasurementOptions_t(new ApplicationOptions_t());
				Assert.Equal(SystemType_t.eCustom, vRestarted.MeasurementSystem);
				Assert.Equal(ElevationUnits_t.eMetric, vRestarted.Elevation);
				Assert.Equal(TemperatureUnits_t.eStatute, vRestarted.Temperature);
			}
			finally {
				vOptions.MeasurementUnits = vKept;
				vOptions.Save();
				new MeasurementOptions_t(vOptions).Apply();
				bcapp::Module1.UnitsAreMetric = vMetric;
			}
		}

		private static void KeepUnits(SystemType_t aSystem) {
			using (UnitsOptionPanel_t vPanel = new UnitsOptionPanel_t()) {
				vPanel.MeasurementOptions.MeasurementSystem = aSystem;
				vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
			}
		}

		/// <summary>User magnetic north: a digit typed over the whole variation, its letter with it, is refused: the variation stays as it was, and no digit is read as the direction.</summary>
		[Fact]
		public void ADigitTypedOverTheWholeMagneticVariationLeavesItsDirection() {
			using (Form vForm = new Form())
			using (UnitsOptionPanel_t vPanel = new UnitsOptionPanel_t()) {
				// On a shown form, where its warnings show.
				vForm.Controls.Add(vPanel);
				vForm.Show();
				((ComboBox)vPanel.Controls.Find("mHeadingCombo", true)[0]).SelectedIndex = 3;
				TextBox vBox = (TextBox)vPanel.Controls.Find("mHeadingBox", true)[0];
				vBox.Text = "W12";
				vBox.SelectAll();
				foreach (char vKey in "53") {
					// As the box gets a typed key (WM_CHAR).
					typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vBox, new object[] { Message.Create(vBox.Handle, 0x102, (System.IntPtr)vKey, System.IntPtr.Zero) });
				}
				Assert.Equal("W12", vBox.Text);
			}
		}

		/// <summary>Units changed with OK: the data list's rows made before, the status bar and the on-screen control's zoom levels show the new units at once; a closed route window's stops list follows without a fault, and the route's stops are made again in the new units.</summary>
		[Fact]
		public void UnitsKeptWithOkReachTheDataListRowsAndTheStatusBarAtOnce() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				FolderDataList_t vRows = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				vRows.DataCache.CurrentFilter = DataFilterType_t.eRoute;
				bcapp::gdb.RouteId_t* vId = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Creek", new long[] { 0L, 1L << 32 << 20 });
				bcapp::NativeInterop.SliderBar_t vZoom = aMainForm.Controls.Find("mMapView2d", true).Single().Controls.OfType<UserSettingsOnScreenControl_t>().Single().Controls.OfType<bcapp::NativeInterop.SliderBar_t>().Last();
				System.Func<string[]> vShown = () => {
					ListViewItem vRow = vRows.DataCache.GetItem(Enumerable.Range(0, vRows.DataCache.Count).Single(aIndex => vRows.DataCache.CurrentCache.Keys[aIndex].Key == bcapp::Module1.UserItemName(vId)));
					string vStatus = ((StatusStrip)aMainForm.Controls.Find("mStatusStrip", true).Single()).Items["mStatusLabel"].Text;
					string vLength = bcapp::Module1.FormatDistance(RouteTag_t.Route(vId).Length);
					return new[] { vRow.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(aCell => aCell.Text == vLength) + " " + vStatus.Contains(vLength), vLength.Split(' ').Last() + " " + vZoom.List[0].ToString().Split(' ').Last() };
				};
				string vKept = bcapp::Module1.GetUserSettings().ApplicationOptions.MeasurementUnits;
				bool vMetric = bcapp::Module1.UnitsAreMetric;
				try {
					KeepUnits(SystemType_t.eMetric);
					vRows.SelectedIndices.Add(Enumerable.Range(0, vRows.DataCache.Count).Single(aIndex => vRows.DataCache.CurrentCache.Keys[aIndex].Key == bcapp::Module1.UserItemName(vId)));
					Assert.Equal(new[] { "True True", "km km" }, vShown());
					KeepUnits(SystemType_t.eStatute);
					Assert.Equal(new[] { "True True", "mi mi" }, vShown());
					// The route's properties window closed and no route active: its stops list, a virtual list left empty, follows OK too.
					Form vDialog = LibraryDataTests.OpenProperties(vRows, "Creek");
					RouteStopsListCtrl_t vStops = (RouteStopsListCtrl_t)vDialog.Controls.Find("mRouteStopsList", true).Single();
					vDialog.Controls.OfType<Button>().Single().PerformClick();
					bcapp::Module1.GetSelection().Clear();
					KeepUnits(SystemType_t.eMetric);
					Assert.Equal(0, vStops.VirtualListSize);
					Assert.EndsWith(" km", RouteTag_t.Route(vId).GetStopDisplayItem(1).LegLengthString);
				}
				finally {
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					KeepUnits(vMetric ? SystemType_t.eMetric : SystemType_t.eStatute);
					bcapp::Module1.GetUserSettings().ApplicationOptions.MeasurementUnits = vKept;
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), "Routes", (System.IntPtr)vId);
				}
			});
		}

		/// <summary>Display > Select Font twice with OK (a collection between): no failure, and OK hands the map the font picked.</summary>
		[Fact]
		public void AFontPickedTwiceGoesToTheMapWithOk() {
			using (Form vForm = new Form())
			using (DisplayOptionPanel_t vPanel = new DisplayOptionPanel_t())
			using (var vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				vForm.Controls.Add(vPanel);
				vForm.Show();
				vTimer.Tick += delegate {
					foreach (Form vDialog in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Text == "Font").ToArray()) {
						vDialog.DialogResult = DialogResult.OK;
					}
				};
				vTimer.Start();
				Button vSelectFont = (Button)vPanel.Controls.Find("mFontButton", true)[0];
				vSelectFont.PerformClick();
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				vSelectFont.PerformClick();
				vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
				System.IntPtr vFont = (System.IntPtr)bcapp::EngineStandIn_t.Answer<object[]>("MapDisplayOptions", null)[5];
				Assert.Equal(Control.DefaultFont.Name, new string((char*)((byte*)bcapp::Module1.GetLogFont((void*)vFont) + 28)));
			}
		}

		/// <summary>Display options kept with OK (sliders, 3D exaggeration, font) are those the panel opens on next time.</summary>
		[Fact]
		public void DisplayOptionsKeptWithOkAreShownAgain() {
			object[] vKept = bcapp::EngineStandIn_t.Answer<object[]>("MapDisplayOptions", null);
			System.Reflection.FieldInfo vFont = typeof(DisplayOptionPanel_t).GetField("mHfont", BindingFlags.Instance | BindingFlags.NonPublic);
			try {
				using (DisplayOptionPanel_t vPanel = new DisplayOptionPanel_t()) {
					((TrackBar)vPanel.Controls.Find("mQuality", true)[0]).Value = 7;
					((TrackBar)vPanel.Controls.Find("mTrackWidth", true)[0]).Value = 4;
					((NumericTextBox_t)vPanel.Controls.Find("m3DMeshElevationExaggeration", true)[0]).Value = 250;
					vFont.SetValue(vPanel, bcapp::Module1.ToHfont(new System.Drawing.Font("DejaVu Serif", 11f)));
					vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
				}
				using (DisplayOptionPanel_t vPanel = new DisplayOptionPanel_t()) {
					Assert.Equal(new object[] { 7, 4, 250m, "DejaVu Serif" }, new object[] { ((TrackBar)vPanel.Controls.Find("mQuality", true)[0]).Value, ((TrackBar)vPanel.Controls.Find("mTrackWidth", true)[0]).Value, ((NumericTextBox_t)vPanel.Controls.Find("m3DMeshElevationExaggeration", true)[0]).Value, bcapp::Module1.FromHfont((System.IntPtr)vFont.GetValue(vPanel)).Name });
				}
			}
			finally {
				bcapp::EngineStandIn_t.Keep("MapDisplayOptions", null, vKept);
			}
		}

		[Fact]
		public void AnAvoidanceKeptWithOkIsShownAgainAndOneLeftWithCancelIsNot() {
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				System.Windows.Forms.CheckBox vTollRoads = (System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0];
				vTollRoads.Checked = true;
				vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
			}
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				System.Windows.Forms.CheckBox vTollRoads = (System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0];
				Assert.True(vTollRoads.Checked);
				vTollRoads.Checked = false;
			}
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				Assert.True(((System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0]).Checked);
			}
		}

		private static ActivityProfilesOptionsToolBar_t ProfileToolBar(Control aPanel) {
			return (ActivityProfilesOptionsToolBar_t)aPanel.Controls.Find("mActivityProfilesEditToolBar", true)[0];
		}

		private static System.Windows.Forms.CheckBox Avoidance(Control aPanel, string aName) {
			return (System.Windows.Forms.CheckBox)aPanel.Controls.Find(aName, true)[0];
		}

		/// <summary>The profile's item clicked in the tool strip's drop-down.</summary>
		private static void PickProfile(Control aPanel, int aProfileId) {
			((ToolStripDropDownItem)ProfileToolBar(aPanel).Items["mToolStripDropDown"]).DropDownItems.Cast<ToolStripItem>().Single(aItem => (int)aItem.Tag == aProfileId).PerformClick();
		}

		/// <summary>Two profiles made with Add: a pick shows the picked one's avoidances, each keeps its own edits, and OK keeps both; a panel opened on a profile (a route's Edit) picks it in its tool strip.</summary>
		[Fact]
		public void APickedProfileShowsItsOwnAvoidancesAndOkKeepsEachProfilesEdits() {
			using (Form vForm = new Form())
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				vForm.Controls.Add(vPanel);
				vForm.Show();
				bcapp::Module1.SaveActivityProfile(0, "Hike", 0, string.Empty, false);
				int vHike = ProfileToolBar(vPanel).SelectedActivityProfileId;
				bcapp::Module1.SaveActivityProfile(0, "Bike", 0, string.Empty, false);
				int vBike = ProfileToolBar(vPanel).SelectedActivityProfileId;
				try {
					Avoidance(vPanel, "mInterstates").Checked = true;
					PickProfile(vPanel, vHike);
					Assert.False(Avoidance(vPanel, "mInterstates").Checked);
					Avoidance(vPanel, "mUnpavedRoads").Checked = true;
					PickProfile(vPanel, vBike);
					Assert.Equal(new[] { true, false }, new[] { Avoidance(vPanel, "mInterstates").Checked, Avoidance(vPanel, "mUnpavedRoads").Checked });
					vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
					using (ActivityProfilesOptionsPanel_t vReopened = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance, vHike)) {
						Assert.Equal(vHike, ProfileToolBar(vReopened).SelectedActivityProfileId);
						Assert.Equal(new[] { false, true }, new[] { Avoidance(vReopened, "mInterstates").Checked, Avoidance(vReopened, "mUnpavedRoads").Checked });
						PickProfile(vReopened, vBike);
						Assert.Equal(new[] { true, false }, new[] { Avoidance(vReopened, "mInterstates").Checked, Avoidance(vReopened, "mUnpavedRoads").Checked });
					}
				}
				finally {
					bcapp::Module1.DeleteActivityProfile(vHike);
					bcapp::Module1.DeleteActivityProfile(vBike);
				}
			}
		}

		/// <summary>Remove takes the picked profile out (its unsaved edits with it): the drop-down refills and the panel shows the current profile; Remove is off for a profile that may not go.</summary>
		[Fact]
		public void RemoveTakesThePickedProfileOutAndThePanelShowsTheCurrentOne() {
			int[] vIds = Enumerable.Range(1, 14).Where(aId => bcapp::Module1.GetActivityProfileName(aId) == string.Empty).Take(2).Concat(new[] { 1000 }).ToArray();
			bcapp::win.ProfileStatus* vStatus = (bcapp::win.ProfileStatus*)bcapp::Module1.GetActivityProfileStatus();
			int vCurrent = *bcapp::Module1.GetCurrentActivityProfileId(vStatus);
			using (Form vForm = new Form())
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				vForm.Controls.Add(vPanel);
				vForm.Show();
				try {
					bcapp::Module1.SaveActivityProfile(vIds[0], "Walk", 0, string.Empty, false);
					bcapp::Module1.SetCurrentActivityProfileId(vStatus, vIds[0]);
					Avoidance(vPanel, "mUnpavedRoads").Checked = true;
					bcapp::Module1.SaveActivityProfile(vIds[1], "Ride", 0, string.Empty, false);
					Avoidance(vPanel, "mInterstates").Checked = true;
					ToolStripItemCollection vItems = ProfileToolBar(vPanel).Items;
					vItems["mRemoveButton"].PerformClick();

					Assert.Equal(string.Empty, bcapp::Module1.GetActivityProfileName(vIds[1]));
					Assert.DoesNotContain(vIds[1], ((ToolStripDropDownItem)vItems["mToolStripDropDown"]).DropDownItems.Cast<ToolStripItem>().Select(aItem => (int)aItem.Tag));
					Assert.Equal(new object[] { vIds[0], "Walk", false, true }, new object[] { ProfileToolBar(vPanel).SelectedActivityProfileId, vItems["mToolStripDropDown"].Text, Avoidance(vPanel, "mInterstates").Checked, Avoidance(vPanel, "mUnpavedRoads").Checked });
					Assert.True(vItems["mRemoveButton"].Enabled);

					bcapp::Module1.SaveActivityProfile(vIds[2], "Kept", 0, string.Empty, false);
					Assert.Equal(new[] { false, true }, new[] { vItems["mRemoveButton"].Enabled, vItems["mEditButton"].Enabled });
				}
				finally {
					foreach (int vId in vIds) {
						bcapp::Module1.DeleteActivityProfile(vId);
					}
					bcapp::Module1.SetCurrentActivityProfileId(vStatus, vCurrent);
				}
			}
		}

		/// <summary>
		/// Options opened on Activity Profiles (as the activity tool bar's Edit opens it): each name is
		/// a profile added with Add and named in its dialog, "-" clicks Remove; the drop-down's list
		/// (id and name) is read after and the dialog left with Cancel.
		/// </summary>
		private static string[] InActivityProfiles(params string[] aSteps) {
			System.Collections.Generic.Queue<string> vSteps = new System.Collections.Generic.Queue<string>(aSteps);
			string[] vListed = null;
			bool vAdding = false;
			using (Timer vTimer = new Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					ActivityProfilesEditDialog_t vEdit = Application.OpenForms.OfType<ActivityProfilesEditDialog_t>().FirstOrDefault();
					OptionsForm_t vOptions = Application.OpenForms.OfType<OptionsForm_t>().FirstOrDefault();
					if (vEdit != null) {
						vEdit.Controls.Find("mName", true).Single().Text = vSteps.Dequeue();
						((Button)vEdit.Controls.Find("mOkButton", true).Single()).PerformClick();
						vAdding = false;
					}
					else if (vOptions != null && !vAdding) {
						ToolStripItemCollection vItems = ProfileToolBar(vOptions).Items;
						if (vSteps.Count == 0) {
							vListed = ((ToolStripDropDownItem)vItems["mToolStripDropDown"]).DropDownItems.Cast<ToolStripItem>().Select(aItem => aItem.Tag + " " + aItem.Text).ToArray();
							((Button)vOptions.Controls.Find("mCancelButton", true).Single()).PerformClick();
						}
						else if (vSteps.Peek() == "-") {
							vSteps.Dequeue();
							// Mono's PerformClick runs a disabled button too: click only where a user could.
							Assert.True(vItems["mRemoveButton"].Enabled);
							vItems["mRemoveButton"].PerformClick();
						}
						else {
							// Add opens its dialog modal: clicked from the queue, so this timer goes on to answer it.
							vAdding = true;
							vOptions.BeginInvoke((System.Action)(() => vItems["mAddButton"].PerformClick()));
						}
					}
				};
				vTimer.Start();
				bcapp::Module1.GetUserSettings().ShowActivityProfilesPanel();
			}
			return vListed;
		}

		/// <summary>Options > Activity Profiles lists the profiles as left, also after a restart (read again from the program's data folder): those added are there, the one removed is not, and a profile added then takes an id no profile had before, not the removed one's, which routes may still hold.</summary>
		[Fact]
		public void ProfilesAreAsLeftAfterARestartAndANewOneTakesAnIdNoProfileHadBefore() {
			bcapp::win.ProfileStatus* vStatus = (bcapp::win.ProfileStatus*)bcapp::Module1.GetActivityProfileStatus();
			int vCurrent = *bcapp::Module1.GetCurrentActivityProfileId(vStatus);
			// A new user's profiles (the suite's others made many, and only ids 1 to 14 can be removed): put back after.
			string vFile = Path.Combine(bcapp::Module1.GetAppDataPath(), "RoutePreferences.xml");
			bool vKept = File.Exists(vFile);
			if (vKept) {
				File.Move(vFile, vFile + ".kept");
			}
			bcapp::EngineStandIn_t.Keep("ActivityProfiles", null, null);
			string[] vLeft = InActivityProfiles("Hike", "Bike", "-");
			int vHike = int.Parse(vLeft.Single(aProfile => aProfile.EndsWith(" Hike")).Split(' ')[0]);
			try {
				Assert.DoesNotContain(vLeft, aProfile => aProfile.EndsWith(" Bike"));
				bcapp::EngineStandIn_t.Keep("ActivityProfiles", null, null);
				Assert.Equal(vLeft.Concat(new[] { (vHike + 2) + " Run" }), InActivityProfiles("Run"));
			}
			finally {
				File.Delete(vFile);
				if (vKept) {
					File.Move(vFile + ".kept", vFile);
				}
				bcapp::EngineStandIn_t.Keep("ActivityProfiles", null, null);
				bcapp::Module1.SetCurrentActivityProfileId(vStatus, vCurrent);
			}
		}

		/// <summary>A profile's display image picked with Browse shows at its own size, not stretched to the box the dialog opened with.</summary>
		[Fact]
		public void ADisplayImagePickedWithBrowseShowsAtItsOwnSize() {
			string vFile = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".png");
			using (System.Drawing.Bitmap vImage = new System.Drawing.Bitmap(24, 24)) {
				vImage.Save(vFile, System.Drawing.Imaging.ImageFormat.Png);
			}
			try {
				using (ActivityProfilesEditDialog_t vEdit = new ActivityProfilesEditDialog_t(null)) {
					vEdit.Show();
					// Answered on its second tick: Mono's file dialog may still be filling its view on the first.
					System.Collections.Generic.HashSet<Form> vSeen = new System.Collections.Generic.HashSet<Form>();
					FileMenuTests.WithDialogs(() => ((Button)vEdit.Controls.Find("mBrowseButton", true).Single()).PerformClick(), aForm => !vSeen.Add(aForm) && FileMenuTests.AnswerFileDialog(aForm, vFile));
					Assert.Equal(new System.Drawing.Size(24, 24), vEdit.Controls.Find("mProfileImage", true).Single().Size);
				}
			}
			finally {
				File.Delete(vFile);
			}
		}
	}
}
