extern alias bcapp;
using System;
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
	public class DeviceTests {
		private const int WM_DEVICECHANGE = 0x219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004;

		private static void Broadcast(MainForm_t aMainForm, int aEvent) {
			object[] vArgs = { Message.Create(aMainForm.Handle, WM_DEVICECHANGE, (IntPtr)aEvent, IntPtr.Zero) };
			typeof(MainForm_t).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aMainForm, vArgs);
		}

		private static bool WaitFor(Func<bool> aCondition) {
			for (DateTime vEnd = DateTime.Now.AddSeconds(15); !aCondition() && DateTime.Now < vEnd; Thread.Sleep(20)) {
				Application.DoEvents();
			}
			return aCondition();
		}

		private static readonly Lazy<bool> sDevicesStarted = new Lazy<bool>(() => { bcapp::Module1.GetDeviceManager().Initialize(); return true; });

		/// <summary>
		/// The unit's folder is named while aTest runs; the unit is gone again afterwards. The
		/// device manager starts once, as Main starts it.
		/// </summary>
		internal static void WithUnit(Action<MainForm_t, string> aTest) {
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			Assert.True(sDevicesStarted.Value);
			string vFolder = Path.Combine(Path.GetTempPath(), "unit-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(vFolder);
			Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", vFolder);
			try {
				LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
					DeviceManager_t vDevices = bcapp::Module1.GetDeviceManager();
					try {
						Broadcast(aMainForm, DBT_DEVICEARRIVAL);
						Assert.True(WaitFor(() => vDevices.Devices.Any(aDevice => aDevice.Name == Path.GetFileName(vFolder) && aDevice.IsReady)));
						aTest(aMainForm, vFolder);
					}
					finally {
						Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", null);
						Broadcast(aMainForm, DBT_DEVICEREMOVECOMPLETE);
						Assert.True(WaitFor(() => vDevices.Devices.Count == 0 && !bcapp::Module1.GetDisplayGroupManager().Groups.Any(aGroup => aGroup.Name == Path.GetFileName(vFolder))));
					}
				});
			}
			finally {
				Environment.SetEnvironmentVariable("BC_DEVICE_FOLDER", null);
				Directory.Delete(vFolder, true);
			}
		}

		[Fact]
		public void TheNamedFolderIsFoundAsAUnitUnderDevicesOnADeviceChangeAndGoesWhenItIsNoLongerNamed() {
			WithUnit((aMainForm, aFolder) => {
				DataDevice_t vUnit = (DataDevice_t)bcapp::Module1.GetDeviceManager().Devices.Single();
				Assert.Same(bcapp::Module1.GetDeviceManager().Group, vUnit.Parent.Parent);
				Assert.Equal(Path.GetFileName(aFolder), vUnit.Parent.Name);
				FolderList_t vFolderList = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
				Assert.Equal(new[] { "Devices", vUnit.Parent.Name, vUnit.Name }, vFolderList.Items.Cast<ListViewItem>().Select(aItem => aItem.Text).SkipWhile(aText => aText != "Devices"));
			});
		}

		[Fact]
		public void TheSendToDeviceDialogListsTheUnitAndWithNoUnitOffersNothing() {
			Func<Form, DisplayGroupSelectionDialog_t> vOpen = aOwner => {
				DisplayGroupSelectionDialog_t vDialog = new DisplayGroupSelectionDialog_t(aOwner, "Send To Device", "Send To Device", false, false, aGroup => aGroup is GroupTag_t && ((GroupTag_t)aGroup).Device != null, null);
				vDialog.Show();
				Application.DoEvents();
				return vDialog;
			};
			WithUnit((aMainForm, aFolder) => {
				using (DisplayGroupSelectionDialog_t vDialog = vOpen(aMainForm)) {
					ListView vList = (ListView)vDialog.Controls.Find("mSelectLocationList", true).Single();
					// (Mono's ListView copies no rows out: they are read by index.)
					ListViewItem[] vRows = Enumerable.Range(0, vList.Items.Count).Select(aIndex => vList.Items[aIndex]).ToArray();
					Assert.Equal(new[] { "Devices", Path.GetFileName(aFolder) }, vRows.Select(aRow => aRow.Text));
					// The lone unit is chosen for the user.
					Assert.Same(vRows[1].Tag, vDialog.SelectedGroup);
				}
			});
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				using (DisplayGroupSelectionDialog_t vDialog = vOpen(aMainForm)) {
					Assert.Empty(((ListView)vDialog.Controls.Find("mSelectLocationList", true).Single()).Items);
					Assert.Null(vDialog.SelectedGroup);
					Assert.False(vDialog.Controls.Find("mOkButton", true).Single().Enabled);
				}
			});
		}
	}
}
