extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The library's user data in the main window as the program starts it: items made, kept per
	/// list, listed, renamed and deleted, each change told to the data list and the list's group.
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class LibraryDataTests {
		private static FolderDataList_t DataList(MainForm_t aMainForm) {
			return (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
		}

		/// <summary>The data list showing all of the library's data (other tests may leave another group or filter).</summary>
		private static FolderDataList_t LibraryList(MainForm_t aMainForm) {
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().Group.Id);
			bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
			DataList(aMainForm).DataCache.CurrentFilter = DataFilterType_t.eAll;
			return DataList(aMainForm);
		}

		private static string[] Listed(FolderDataList_t aList) {
			return Enumerable.Range(0, aList.DataCache.Count).Select(aIndex => aList.DataCache.CurrentCache.Keys[aIndex].Key).ToArray();
		}

		[Fact]
		public void AWaypointMadeInAListIsListedKeptInTheLibraryRenamedAndDeletedEverywhere() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				DisplayGroup_t vList = vLibrary.CreateChild("Hikes");
				List<string> vHeard = new List<string>();
				vList.DatabaseEvents.WaypointInsert += (aId, aWaypoint) => vHeard.Add("insert " + bcapp::Module1.UserItemName(aId));
				vList.DatabaseEvents.WaypointErase += aId => vHeard.Add("erase " + bcapp::Module1.UserItemName(aId));
				try {
					Assert.True(vLibrary.IsReady && vList.IsReady);
					string[] vLibraryBefore = Listed(LibraryList(aMainForm));
					vSelection.SelectDisplayGroup(vList.Id);
					long vPosition = (45L << 32) | 7L;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					string[] vNames = Listed(DataList(aMainForm));
					Assert.Equal(2, vNames.Length);
					Assert.Equal(1u, vSelection.size());

					// The tag gives back what was kept; a new name re-keys the waypoint everywhere.
					WaypointTag_t vTag = WaypointTag_t.Waypoint(vNames[1]);
					Assert.Equal(vPosition, *(long*)vTag.Position.NativePosition);
					vTag.Name = "Summit";
					Assert.Equal(new[] { vNames[0], "Summit" }, Listed(DataList(aMainForm)));
					vSelection.SelectDisplayGroup(vLibrary.Id);
					Assert.Equal(new[] { vNames[0], "Summit" }, Listed(DataList(aMainForm)).Except(vLibraryBefore));

					// Deleted from the library, it leaves the list too.
					vSelection.Set(vTag);
					bcapp::Module1.DeleteSelectedData(vSelection.DataStore(), vSelection.DisplayDatabase());
					Assert.Equal(new[] { vNames[0] }, Listed(DataList(aMainForm)).Except(vLibraryBefore));
					Assert.Equal(new[] { "insert " + vNames[0], "insert " + vNames[1], "erase Summit" }, vHeard);
					Assert.True(vSelection.Empty());
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}
			private static void ClickEdit(MainForm_t aMainForm, string aItem) {
			MenuStrip vMenu = (MenuStrip)aMainForm.Controls.Find("mMainMenuStrip", true).Single();
			ToolStripMenuItem vEdit = vMenu.Items.OfType<ToolStripMenuItem>().Single(aMenu => aMenu.Name == "mEditMenu" || aMenu.DropDownItems.Find(aItem, false).Length > 0);
			vEdit.ShowDropDown();
			vEdit.DropDownItems.Find(aItem, false).Single().PerformClick();
			vEdit.HideDropDown();
		}

		[Fact]
		public void TheDataListsRowIsSelectedCopiedPastedRenamedInPlaceAndDeletedAfterTheQuestion() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				Selection_t vSelection = bcapp::Module1.GetSelection();
				long vPosition = 99L;
				string[] vBefore = Listed(vList);
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				string vName = Listed(vList).Except(vBefore).Single();
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), vName));
				Assert.Equal(1u, vSelection.size());

				vList.Focus();
				ClickEdit(aMainForm, "mEditCopyMenuItem");
				ClickEdit(aMainForm, "mEditPasteMenuItem");
				Assert.Equal(new[] { vName, vName + " 1" }, Listed(vList).Except(vBefore));

				// Rename in place: the edit box refuses an empty name and renames on Enter.
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), vName + " 1"));
				// A rename right after the list took focus is held back for a double-click's time.
				System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime + 100);
				Application.DoEvents();
				vList.RenameSelected();
				TextBox vBox = vList.Controls.OfType<TextBox>().Single();
				Action<string> vTypeAndEnter = aText => {
					vBox.Text = aText;
					typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vBox, new object[] { new KeyPressEventArgs('\r') });
				};
				vTypeAndEnter(" ");
				Assert.Contains(vBox, vList.Controls.Cast<Control>());
				vTypeAndEnter("Camp");
				Assert.Equal(new[] { vName, "Camp" }, Listed(vList).Except(vBefore));

				// Delete asks first; answered OK, the row goes.
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), "Camp"));
				Timer vAnswer = new Timer { Interval = 50 };
				vAnswer.Tick += (aSender, aArgs) => {
					Form vQuestion = Application.OpenForms.OfType<DeleteConfirmationDialog_t>().FirstOrDefault();
					if (vQuestion != null) {
						vAnswer.Stop();
						vQuestion.DialogResult = DialogResult.OK;
					}
				};
				vAnswer.Start();
				ClickEdit(aMainForm, "mEditDeleteMenuItem");
				vAnswer.Dispose();
				Assert.Equal(new[] { vName }, Listed(vList).Except(vBefore));
			});
		}
			private static void Raise(Control aControl, string aMethod, EventArgs aArgs) {
			aControl.GetType().GetMethod(aMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { aArgs.GetType() }, null).Invoke(aControl, new object[] { aArgs });
		}

		[Fact]
		public void ARoutesPropertiesOpenWithEnterShowItsStatsAndTakeANewNameButNotAnEmptyOne() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = LibraryList(aMainForm);
				string[] vBefore = Listed(vList);
				bcapp::Module1.InsertRoute(bcapp::Module1.GetDataStore(), "Loop", new long[] { 0L, (100L << 32) | 200L, (300L << 32) | 50L });
				string vName = Listed(vList).Except(vBefore).Single();
				vList.SelectedIndices.Clear();
				vList.SelectedIndices.Add(Array.IndexOf(Listed(vList), vName));
				Raise(vList, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Form vDialog = Application.OpenForms.Cast<Form>().Single(aForm => aForm.Text == vName);
				try {
					Control vTab = vDialog.Controls.Find("RoutePropertiesTab_t", true).Single();
					Assert.Equal("Summary", vTab.Controls.Find("mSummaryGroupBox", true).Single().Text);

					// The name box renames the route when it is left; an empty name is refused.
					TextBox vNameBox = (TextBox)vTab.Controls.Find("mName", true).Single();
					vNameBox.Text = "Ridge Loop";
					Raise(vNameBox, "OnValidating", new System.ComponentModel.CancelEventArgs());
					Assert.Equal(new[] { "Ridge Loop" }, Listed(vList).Except(vBefore));
					vNameBox.Text = "  ";
					Raise(vNameBox, "OnValidating", new System.ComponentModel.CancelEventArgs());
					Assert.Equal(new[] { "Ridge Loop" }, Listed(vList).Except(vBefore));
				}
				finally {
					// The window and its pages outlive this test's main window: they stop following
					// the active data, as the program does while a feature is joined.
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();
				}
			});
		}
	}
}
