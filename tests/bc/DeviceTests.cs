/*
 * Exercises device handling in the main window. A temporary folder named by the BC_DEVICE_FOLDER
 * variable becomes a unit when a device-arrival message reaches the form's WndProc, and it goes on
 * a remove-complete message once the variable is cleared. WithUnit owns that life cycle, can seed
 * the folder's UserData.gpx, and hands each test the form and the folder. Tests send to and
 * receive from the unit through the user data editor, with timers answering the dialogs those
 * commands open. They then check the written file, the folder and data lists, the menus, the
 * transfer settings and the device information view model. WaitFor pumps messages, because
 * discovery, loading and writing finish after the calls that start them return.
 */
extern alias bcapp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// Devices in the main window as the program starts it (run under Xvfb): the unit that the
	/// engine's stand-in sees in the folder BC_DEVICE_FOLDER names, found on a device-change
	/// message and listed under Devices, and the selection dialogs that send and receive use.
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class DeviceTests {
		/// <summary>
		/// The Windows device-change message and its arrival and remove-complete event codes, which
		/// are passed as WParam.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004;

		/// <summary>
		/// Delivers the message by invoking the form's protected WndProc through reflection, so no
		/// real device or message queue is involved.
		/// </summary>
		private static void Broadcast(MainForm_t aMainForm, int aEvent) {
			// LParam is zero, so no broadcast header accompanies the event.
			object[] vArgs = { Message.Create(aMainForm.Handle, WM_DEVICECHANGE, (IntPtr)aEvent, IntPtr.Zero) };
			typeof(MainForm_t).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aMainForm, vArgs);
		}

		/// <summary>
		/// Polls aCondition every 20 ms for up to 15 seconds, pumping messages so posted work and
		/// timers run on this thread. It returns the condition's final value, so the caller's
		/// Assert fails on a timeout.
		/// </summary>
		private static bool WaitFor(Func<bool> aCondition) {
			for (DateTime vEnd = DateTime.Now.AddSeconds(15); !aCondition() && DateTime.Now < vEnd; Thread.Sleep(20)) {
				Application.DoEvents();
			}
			return aCondition();
		}

		/// <summary>The names of the items in the group's store.</summary>
		private static string[] Names(DisplayGroup_t aGroup) {
			// Collects the ids from all three tables of the group's own store as names and sorts
			// them, so two groups can be compared whatever order their items were added in.
			return new[] { "Waypoints", "Routes", "Tracks" }.SelectMany(aTable => bcapp::Module1.UserTable(aTable, bcapp::Module1.StoreDatabase(aGroup.DataStore)).Keys.Select(aId => bcapp::Module1.UserItemName((void*)aId))).OrderBy(aName => aName).ToArray();
		}

		/// <summary>Runs aCommand while a timer hands each form of type T that it opens to aAnswer.</summary>
		private static void Answering<T>(Action<T> aAnswer, Action aCommand) where T : Form {
			// A Forms timer ticks on this thread only while aCommand pumps messages, such as
			// inside a modal dialog's loop, which is when the forms it answers are open. Disposing
			// the timer stops it once the command returns.
			using (System.Windows.Forms.Timer vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				// The open forms are copied to an array first, because aAnswer may close them and
				// so change Application.OpenForms.
				vTimer.Tick += (aSender, aArgs) => Array.ForEach(Application.OpenForms.OfType<T>().ToArray(), aAnswer);
				vTimer.Start();
				aCommand();
			}
		}

		/// <summary>Runs aCommand while a timer answers its selection dialog with the choice it made (the lone unit).</summary>
		private static void AnsweringTheDialog(Action aCommand) {
			// OK accepts the dialog's preselected group. With a lone unit that is the unit, as the
			// Send To Device test asserts.
			using (System.Windows.Forms.Timer vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				vTimer.Tick += (aSender, aArgs) => {
					// Copied to an array, because pressing OK closes the dialog and changes
					// OpenForms.
					foreach (DisplayGroupSelectionDialog_t vDialog in Application.OpenForms.OfType<DisplayGroupSelectionDialog_t>().ToArray()) {
						((Button)vDialog.Controls.Find("mOkButton", true).Single()).PerformClick();
					}
				};
				vTimer.Start();
				aCommand();
			}
		}

		/// <summary>
		/// The unit's folder is named while aTest runs; the unit is gone again afterwards. The
		/// device manager starts once, as Main starts it (where a test ran Main, it has started:
		/// its Devices group is registered; started twice, it found each unit twice).
		/// </summary>
		internal static void WithUnit(Action<MainForm_t, string> aTest, string aUnitFile = null) {
			// A Forms synchronization context makes work posted back from device handling return
			// to this thread, where WaitFor's pumping runs it.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			if (!bcapp::Module1.GetDisplayGroupManager().Groups.Contains(bcapp::Module1.GetDeviceManager().Group)) {
				bcapp::Module1.GetDeviceManager().Initialize();
			}
			// A fresh folder per call, whose name, "unit-" plus eight hex digits, becomes the
			// unit's name.
			string vFolder = Path.Combine(Path.GetTempPath(), "unit-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(vFolder);
			// With no file given, the folder starts empty.
			if (aUnitFile != null) {
				File.WriteAllText(Path.Combine(vFolder, "UserData.gpx"), aUnitFile);
			}
			// The variable is set before the window opens and before the arrival is broadcast,
			// since the unit is found from it then.
			Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", vFolder);
			try {
				LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
					DeviceManager_t vDevices = bcapp::Module1.GetDeviceManager();
					try {
						Broadcast(aMainForm, DBT_DEVICEARRIVAL);
						// Waits until a device named after the folder reports ready, so tests see
						// a fully loaded unit.
						Assert.True(WaitFor(() => vDevices.Devices.Any(aDevice => aDevice.Name == Path.GetFileName(vFolder) && aDevice.IsReady)));
						aTest(aMainForm, vFolder);
					}
					finally {
						// The variable is cleared before the removal message, so the rescan no
						// longer sees the folder and the unit goes.
						Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", null);
						Broadcast(aMainForm, DBT_DEVICEREMOVECOMPLETE);
						// Waits until no device and no group named after the folder is left.
						Assert.True(WaitFor(() => vDevices.Devices.Count == 0 && !bcapp::Module1.GetDisplayGroupManager().Groups.Any(aGroup => aGroup.Name == Path.GetFileName(vFolder))));
					}
				});
			}
			finally {
				// Cleared again in case the window failed before its inner finally ran. The folder
				// and any file written to it are then deleted.
				Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", null);
				Directory.Delete(vFolder, true);
			}
		}

		[Fact]
		public void TheNamedFolderIsFoundAsAUnitUnderDevicesOnADeviceChangeAndGoesWhenItIsNoLongerNamed() {
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// The unit hangs under a group named after the folder, which in turn sits under
				// the manager's Devices group.
				Assert.Same(bcapp::Module1.GetDeviceManager().Group, vUnit.Parent.Parent);
				Assert.Equal(Path.GetFileName(aFolder), vUnit.Parent.Name);
				FolderList_t vFolderList = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// The rows from Devices on are the Devices header, the folder's group, the unit
				// and then the unit's All Data.
				Assert.Equal(new[] { "Devices", vUnit.Parent.Name, vUnit.Name, "All Data" }, vFolderList.Items.Cast<ListViewItem>().Select(aItem => aItem.Text).SkipWhile(aText => aText != "Devices"));
			});
		}

		[Fact]
		public void TheSendToDeviceDialogListsTheUnitAndWithNoUnitOffersNothing() {
			Func<Form, DisplayGroupSelectionDialog_t> vOpen = aOwner => {
				// The dialog is filtered to groups whose tag has a device. It is shown modeless
				// and pumped once so its list fills.
				DisplayGroupSelectionDialog_t vDialog = new DisplayGroupSelectionDialog_t(aOwner, "Send To Device", "Send To Device", false, false, aGroup => aGroup is GroupTag_t && ((GroupTag_t)aGroup).Device != null, null);
				vDialog.Show();
				Application.DoEvents();
				return vDialog;
			};
			WithUnit((aMainForm, aFolder) => {
				using (DisplayGroupSelectionDialog_t vDialog = vOpen(aMainForm)) {
					ListView vList = (ListView)vDialog.Controls.Find("mSelectLocationList", true).Single();
					ListViewItem[] vRows = vList.Items.Cast<ListViewItem>().ToArray();
					// Only the Devices header and the unit's group pass the filter.
					Assert.Equal(new[] { "Devices", Path.GetFileName(aFolder) }, vRows.Select(aRow => aRow.Text));
					// The lone unit is chosen for the user.
					Assert.Same(vRows[1].Tag, vDialog.SelectedGroup);
				}
			});
			// Without WithUnit there is no unit, so the list is empty, nothing is selected and OK
			// is disabled.
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				using (DisplayGroupSelectionDialog_t vDialog = vOpen(aMainForm)) {
					Assert.Empty(((ListView)vDialog.Controls.Find("mSelectLocationList", true).Single()).Items);
					Assert.Null(vDialog.SelectedGroup);
					Assert.False(vDialog.Controls.Find("mOkButton", true).Single().Enabled);
				}
			});
		}

		[Fact]
		public void SendLibraryWritesTheLibrarysItemsToTheUnitsFileAndSelectingTheUnitListsThem() {
			WithUnit((aMainForm, aFolder) => {
				// The waypoint and the track start share one packed position, and the track's
				// second point lies 1000 beyond it.
				long vPosition = (45L << 32) | 7L;
				bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Sent trailhead", (bcapp::geo.Position_t*)&vPosition);
				bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Sent climb", new List<long> { vPosition, vPosition + 1000 });
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// The send opens the device selection dialog, and the timer accepts the unit.
				AnsweringTheDialog(() => bcapp::Module1.GetUserDataEditor().SendDisplayGroupToDevice());
				string vFile = Path.Combine(aFolder, "UserData.gpx");
				// The file is written after the call returns, so the test waits until the track's
				// name appears in it.
				Assert.True(WaitFor(() => File.Exists(vFile) && File.ReadAllText(vFile).Contains("Sent climb")));
				Assert.Contains("<name>Sent trailhead</name>", File.ReadAllText(vFile));

				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// Selecting the unit's group makes the data list show the unit's items. Waiting
				// for the track's row shows they were read from the file.
				bcapp::Module1.GetSelection().SelectDisplayGroup(vUnit.Parent.Id);
				FolderDataList_t vDataList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				Assert.True(WaitFor(() => vDataList.DataCache.CurrentCache.Keys.Any(aKey => aKey.Key == "Sent climb")));
				// Everything in the library was sent, so the unit's store names match All Data's.
				Assert.Equal(Names(bcapp::Module1.qvp().AllData), Names(vUnit));
			});
		}

		[Fact]
		public void ASendAppliesTheUnitsTransferSettingsSimplifyingEachTrackAndStrippingEachRoutesShapingPoints() {
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// Settings saved for this unit's id before the send: tracks simplified to at most
				// 2 points, shaping points stripped, and the original route sent as well.
				using (DeviceTransferOptionPanelController_t vSettings = new DeviceTransferOptionPanelController_t()) {
					vSettings.Initialize(vUnit.UnitId());
					vSettings.SimplifyTracks = true;
					vSettings.MaximumTrackPoints = 2;
					vSettings.StripShapingPoints = true;
					vSettings.SendOriginalRoute = true;
					vSettings.SaveSettings();
				}
				long vPosition = (45L << 32) | 7L;
				// Three track points, one over the maximum, so simplification must drop one.
				bcapp::Module1.InsertTrack(bcapp::Module1.GetDataStore(), "Simplified climb", new List<long> { vPosition, vPosition + 1000, vPosition + 2000 });
				// The route's middle point made a shaping point: the route goes without it, then whole.
				bcapp::gdb.RouteId_t* vRoute = bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Shaped ridge", new long[] { vPosition, vPosition + 1000, vPosition + 2000 });
				// Stop index 1, the middle point, is marked as shaping.
				bcapp::Module1.SetRouteStopsShaping(RouteTag_t.Route(vRoute), new[] { 1 }, true);
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				AnsweringTheDialog(() => bcapp::Module1.GetUserDataEditor().SendDisplayGroupToDevice());
				string vFile = Path.Combine(aFolder, "UserData.gpx");
				Assert.True(WaitFor(() => File.Exists(vFile) && File.ReadAllText(vFile).Contains("Simplified climb")));
				NetTopologySuite.IO.GpxFile vSent = NetTopologySuite.IO.GpxFile.Parse(File.ReadAllText(vFile), null);
				// Point counts are summed across segments, so the check holds however the track is
				// split.
				Assert.Equal(2, vSent.Tracks.Single(aTrack => aTrack.Name == "Simplified climb").Segments.Sum(aSegment => aSegment.Waypoints.Count));
				// Two routes bear the name: the stripped one with 2 points, then the original with
				// 3.
				Assert.Equal(new[] { 2, 3 }, vSent.Routes.Where(aRoute => aRoute.Name == "Shaped ridge").Select(aRoute => aRoute.Waypoints.Count));
			});
		}

		[Fact]
		public void ReceiveFromDeviceCopiesTheUnitsItemsIntoTheSelectedList() {
			const string cUnitFile = "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"unit\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
				+ "<wpt lat=\"45.5\" lon=\"-122.6\"><name>Unit cache</name></wpt><rte><name>Unit route</name><rtept lat=\"45.5\" lon=\"-122.6\"/><rtept lat=\"45.6\" lon=\"-122.5\"/></rte></gpx>";
			WithUnit((aMainForm, aFolder) => {
				// A new list under All Data receives the items, and it is selected before the
				// receive.
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Received");
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					AnsweringTheDialog(() => bcapp::Module1.GetUserDataEditor().ReceiveFromDevice());
					// Exactly the unit's two items, sorted by name.
					Assert.Equal(new[] { "Unit cache", "Unit route" }, Names(vList));
				}
				finally {
					// All Data is selected again before the list is removed, so the selection
					// never names a removed group.
					bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			}, cUnitFile);
		}

		[Fact]
		public void ReceiveFromDeviceWithTheUnitsAllDataSelectedBringsItsItemsIntoALibraryListAndLeavesThemOnceOnTheUnit() {
			const string cUnitFile = "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"unit\" xmlns=\"http://www.topografix.com/GPX/1/1\"><wpt lat=\"45.5\" lon=\"-122.6\"><name>Unit spring</name></wpt>"
				+ "<wpt lat=\"45.6\" lon=\"-122.5\"><name>Unit summit</name></wpt><trk><name>Unit ascent</name><trkseg><trkpt lat=\"45.5\" lon=\"-122.6\"/><trkpt lat=\"45.6\" lon=\"-122.5\"/></trkseg></trk></gpx>";
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// The unit's All Data, the folder list's last row of that name.
				FolderList_t vFolderList = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// The row's Tag is the group to select.
				bcapp::Module1.GetSelection().SelectDisplayGroup(((DisplayGroup_t)vFolderList.Items.Cast<ListViewItem>().Last(aItem => aItem.Text == "All Data").Tag).Id);
				AnsweringTheDialog(() => bcapp::Module1.GetUserDataEditor().ReceiveFromDevice());
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// The received items land in a new library list named after the unit's group.
				DisplayGroup_t vList = bcapp::Module1.qvp().AllData.Children.Single(aGroup => aGroup.Name == vUnit.Parent.Name);
				string[] vReceived = Names(vList);
				// The list is removed before the assertions, once its names have been read.
				bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				Assert.Equal(new[] { "Unit ascent", "Unit spring", "Unit summit" }, vReceived);
				// The unit still holds the same three items, each once.
				Assert.Equal(vReceived, Names(vUnit));
			}, cUnitFile);
		}

		[Fact]
		public void AUnitsTrackShowsItsFirstPointsTimeAsItsStartTime() {
			const string cUnitFile = "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"unit\" xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><name>Unit walk</name><trkseg>"
				+ "<trkpt lat=\"45.5\" lon=\"-122.6\"><time>2026-06-01T08:00:00Z</time></trkpt><trkpt lat=\"45.6\" lon=\"-122.5\"><time>2026-06-01T08:10:00Z</time></trkpt></trkseg></trk></gpx>";
			WithUnit((aMainForm, aFolder) => {
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				// Selecting the unit's group shows its items, and the track filter narrows the
				// rows to tracks.
				bcapp::Module1.GetSelection().SelectDisplayGroup(((DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single()).Parent.Id);
				vList.DataCache.CurrentFilter = DataFilterType_t.eTrack;
				Assert.True(WaitFor(() => vList.DataCache.CurrentCache.Keys.Any(aKey => aKey.Key == "Unit walk")));
				// Start Time is the local, current-culture rendering of the first point's UTC
				// time.
				Assert.Equal(new DateTime(2026, 6, 1, 8, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture), DataListTests.Cell(vList, "Unit walk", "Start Time"));
				// The filter and the selection are restored for later tests.
				vList.DataCache.CurrentFilter = DataFilterType_t.eAll;
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
			}, cUnitFile);
		}

		[Fact]
		public void DeviceInformationDescribesTheUnitAndItsRequestsNameItsUnitId() {
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// Looking up the unit for display must give its parent group, the folder list's
				// row.
				Assert.Same(vUnit.Parent, bcapp::Module1.FindGroupTagForDisplay(vUnit));
				global::DeviceInfoUI.Model.DeviceInfo_t vInfo = bcapp::Module1.BuildDeviceInfo(vUnit);
				Assert.Equal(Path.GetFileName(aFolder), vInfo.DeviceName);
				// In MB, as the window shows them.
				Assert.Equal((ulong)new DriveInfo(Path.GetPathRoot(aFolder)).TotalSize / 1048576, vInfo.TotalSpace);
				Assert.True(vInfo.FreeSpace > 0);

				// A view model fed the built info must make Update Device request this unit's id.
				var vViewModel = new global::DeviceInfoUI.ViewModel.DeviceInfoViewModel_t();
				vViewModel.AddDevice(vInfo);
				var vUpdated = new List<uint>();
				vViewModel.UpdateDevice += aUnitId => vUpdated.Add(aUnitId);
				vViewModel.CurrentDeviceIndex = 0;
				vViewModel.UpdateDeviceCommand.Execute(null);
				uint vUnitId = vUnit.UnitId();
				// DevicesWithUnitId takes a pointer to the id and must find exactly this unit.
				Assert.Equal(new[] { vUnit }, bcapp::Module1.GetDeviceManager().DevicesWithUnitId(&vUnitId));
				Assert.Equal(new[] { vUnitId }, vUpdated);
			});
		}

		[Fact]
		public void AUnitWhoseFileCantBeReadIsAnEmptyUnitThatASendWritesAndTheErrorIsLogged() {
			WithUnit((aMainForm, aFolder) => {
				long vPosition = (44L << 32) | 9L;
				bcapp::Module1.InsertWaypoint(bcapp::Module1.GetDataStore(), "Home cairn", (bcapp::geo.Position_t*)&vPosition);
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				// The folder's file reads "not GPX" and fails to load, so the unit is empty and
				// the failure is logged with the file's path.
				Assert.Empty(Names(vUnit));
				Assert.Contains(Path.Combine(aFolder, "UserData.gpx") + " failed.", File.ReadAllText(global::AppLifeCycle.Errors.LogFilePath()));

				// The library's names before the send, for comparing both stores after it.
				string[] vLibrary = Names(bcapp::Module1.qvp().AllData);
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				AnsweringTheDialog(() => bcapp::Module1.GetUserDataEditor().SendDisplayGroupToDevice());
				// The unreadable file is replaced by one holding the library's waypoint.
				Assert.True(WaitFor(() => File.ReadAllText(Path.Combine(aFolder, "UserData.gpx")).Contains("<name>Home cairn</name>")));
				Assert.Equal(vLibrary, Names(vUnit));
				// The send leaves the library unchanged.
				Assert.Equal(vLibrary, Names(bcapp::Module1.qvp().AllData));
			}, "not GPX");
		}

		[Fact]
		public void UpdateDeviceAndDeviceInformationAreOfferedOnlyForASelectedUnitAndTheUpdaterIsAskedForIt() {
			WithUnit((aMainForm, aFolder) => {
				// The device menu is found as the top-level item holding Update Device.
				ToolStripMenuItem vDeviceMenu = ((MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single()).Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.DropDownItems.Find("mUpdateDeviceMenuItem", false).Length > 0);
				ToolStripItem vUpdate = vDeviceMenu.DropDownItems.Find("mUpdateDeviceMenuItem", false).Single();
				// The drop-down is opened and closed before Enabled is read, as for Select All.
				Func<bool[]> vEnabled = () => {
					vDeviceMenu.ShowDropDown();
					vDeviceMenu.HideDropDown();
					return new[] { vUpdate.Enabled, vDeviceMenu.DropDownItems.Find("mDeviceInformationMenuItem", false).Single().Enabled };
				};
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// With the library's All Data selected, both items are disabled.
				Assert.Equal(new[] { false, false }, vEnabled());
				bcapp::Module1.GetSelection().SelectDisplayGroup(vUnit.Id);
				// With the unit itself selected, both items are enabled.
				Assert.Equal(new[] { true, true }, vEnabled());
				// If the updater form opens, the timer closes it so the click returns.
				Answering<Form>(aForm => { if (aForm.Text == "Device Updater") aForm.Close(); }, () => vUpdate.PerformClick());
				// The device the updater was asked to run for must be this unit.
				Assert.Same(vUnit, bcapp::EngineStandIn_t.Answer<Device_t>("RunDeviceUpdater", null));
			});
		}

		[Fact]
		public void DeviceTransferSettingsListsTheUnitAndOpensOnIt() {
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				bcapp::Module1.GetSelection().SelectDisplayGroup(vUnit.Id);
				FolderList_t vFolderList = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				// The settings menu item is a private field of the folder list, read by
				// reflection.
				ToolStripItem vSettings = (ToolStripItem)typeof(FolderList_t).GetField("mDeviceTransferSettings", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(vFolderList);
				string vListed = null;
				// Records the device combo's items and its selected index, then closes the form so
				// the click returns.
				Answering<OptionsForm_t>(aForm => {
					ComboBox vDevices = (ComboBox)aForm.Controls.Find("mDeviceCombo", true).Single();
					vListed = string.Join("|", vDevices.Items.Cast<object>()) + " " + vDevices.SelectedIndex;
					aForm.Close();
				}, () => vSettings.PerformClick());
				// Only the unit is listed, and it is selected at index 0.
				Assert.Equal(vUnit.Name + " 0", vListed);
			});
		}

		/// <summary>
		/// The unit's transfer settings take a typed maximum of track points as the box is left (as
		/// OK leaves it), and the program keeps them for the unit. The panel is made as Options
		/// makes it.
		/// </summary>
		[Fact]
		public void DeviceTransferSettingsKeepsATypedMaximumOfTrackPointsForTheUnit() {
			WithUnit((aMainForm, aFolder) => {
				uint vUnitId = bcapp::Module1.GetDeviceManager().Devices.Single().UnitId();
				// Built for the unit's id, as Options would build it.
				using (DeviceTransferOptionPanel_t vPanel = new DeviceTransferOptionPanel_t(vUnitId)) {
					((CheckBox)vPanel.Controls.Find("mTrackRemoveIntermediatePointsCheckBox", true).Single()).Checked = true;
					NumericTextBox_t vBox = (NumericTextBox_t)vPanel.Controls.Find("mMaxTrackPoints", true).Single();
					// 0 is refused (1 to 10000).
					vBox.Text = "0";
					// OnValidating is invoked directly, as leaving the box would raise it.
					typeof(NumericTextBox_t).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vBox, new object[] { new System.ComponentModel.CancelEventArgs() });
					// The refused 0 leaves Value non-zero.
					Assert.NotEqual(0m, vBox.Value);
					vBox.Text = "2";
					typeof(NumericTextBox_t).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vBox, new object[] { new System.ComponentModel.CancelEventArgs() });
					// UpdateAppOptions stores the panel's values, as OK would.
					vPanel.UpdateAppOptions(null, new System.ComponentModel.CancelEventArgs());
				}
				// A fresh controller for the same id reads the kept settings back.
				using (DeviceTransferOptionPanelController_t vKept = new DeviceTransferOptionPanelController_t()) {
					vKept.Initialize(vUnitId);
					Assert.Equal(new object[] { true, 2 }, new object[] { vKept.SimplifyTracks, vKept.MaximumTrackPoints });
				}
			});
		}

		[Fact]
		public void TheSendAndReceiveButtonsFollowTheSelectedGroup() {
			// All Data is selected before the unit exists, so the buttons must enable when the
			// unit arrives, with no new selection.
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
			WithUnit((aMainForm, aFolder) => {
				ToolStrip vToolbar = (ToolStrip)aMainForm.Controls.Find("mDeviceTransferToolStrip", true).Single();
				Func<bool[]> vEnabled = () => vToolbar.Items.Cast<ToolStripItem>().Select(aItem => aItem.Enabled).ToArray();
				// The unit, found after All Data was selected, can take it at once.
				Assert.Equal(new[] { true, true }, vEnabled());
				// With the Devices group itself selected, neither send nor receive is offered.
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.GetDeviceManager().Group.Id);
				Assert.Equal(new[] { false, false }, vEnabled());
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				// Selecting All Data again enables both buttons.
				Assert.Equal(new[] { true, true }, vEnabled());
			});
		}
	}
}
