extern alias bcapp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The library's lists and list folders in the main window as the program starts it (run under
	/// Xvfb): made as the folder list's menu makes them, renamed and removed, each change told by
	/// the display group manager.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class LibraryListsTests {
		internal static void WithMainWindow(string[] aArgs, Action<MainForm_t> aTest) {
			MainForm_t vMainForm = new MainForm_t(new CommandLineInfo_t(aArgs));
			try {
				vMainForm.Show();
				Application.DoEvents();
				LeavingTheLibrary(() => aTest(vMainForm));
			}
			finally {
				// The quick search's list (a singleton's: the trip planner's places, the day search) belongs to this
				// window (Mono leaves its owner unset once the window is gone, and disposing it then throws).
				System.Reflection.BindingFlags vPrivate = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				QuickSearchController_t vSearch = bcapp::Module1.GetQuickSearchController();
				Form vList = (Form)typeof(QuickSearchController_t).GetField("mSuggestionList", vPrivate).GetValue(vSearch);
				typeof(QuickSearchController_t).GetMethod("RemoveSuggestionList", vPrivate).Invoke(vSearch, null);
				if (vList != null) {
					vList.Dispose();
				}
				vMainForm.Close();
				foreach (Form vLeft in Application.OpenForms.Cast<Form>().Where(aForm => aForm.GetType().Assembly == typeof(MainForm_t).Assembly).ToArray()) {
					vLeft.Dispose();
				}
				// The window's fonts are finalized here, while nothing draws: Debian's Mono and libgdiplus 6.1 now and
				// then corrupt their heap around a font's deletion (glibc's "double free" in GdipDeleteFontFamily, also
				// in a plain WinForms program), more rarely so when fonts are finalized at a quiet moment.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Runs aJob; the library's items that it leaves (a list's items stay in the library when the
		/// list goes, an import into the library) go after it, so that no later test finds them.
		/// </summary>
		internal static unsafe void LeavingTheLibrary(Action aJob) {
			string[] vTables = { "Waypoints", "Routes", "Tracks" };
			Func<string, Dictionary<IntPtr, IntPtr>> vTable = aTable => bcapp::Module1.UserTable(aTable, bcapp::Module1.StoreDatabase(bcapp::Module1.GetDataStore()));
			HashSet<bcapp::UserItem_t> vBefore = new HashSet<bcapp::UserItem_t>(vTables.SelectMany(aTable => vTable(aTable).Keys).Select(aId => bcapp::Module1.UserItemOf((void*)aId)));
			try {
				aJob();
			}
			finally {
				foreach (string vName in vTables) {
					foreach (IntPtr vId in vTable(vName).Keys.Where(aId => !vBefore.Contains(bcapp::Module1.UserItemOf((void*)aId))).ToList()) {
						bcapp::Module1.EraseItem(bcapp::Module1.GetDataStore(), vName, vId);
					}
				}
			}
		}

		[Fact]
		public void ListsAndFoldersAreMadeRenamedAndRemovedUnderTheLibraryAndTheManagerTellsEachChange() {
			WithMainWindow(new string[0], aMainForm => {
				DisplayGroupManager_t vManager = bcapp::Module1.GetDisplayGroupManager();
				List<string> vHeard = new List<string>();
				DisplayGroupAddedHandler_t vAdded = (aGroup, aUserAdded) => vHeard.Add("added " + aGroup.Name + " " + aUserAdded);
				DisplayGroupRenamedHandler_t vRenamed = aGroup => vHeard.Add("renamed " + aGroup.Name);
				DisplayGroupRemovedHandler_t vRemoved = aGroup => vHeard.Add("removed " + aGroup.Name);
				vManager.DisplayGroupAdded += vAdded;
				vManager.DisplayGroupRenamed += vRenamed;
				vManager.DisplayGroupRemoved += vRemoved;
				try {
					ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
					ListFolderTag_t vFolder = vLibrary.CreateListFolder(true);
					DisplayGroup_t vList = vFolder.CreateList(true, "Hikes");
					Assert.Same(vLibrary, vFolder.Parent);
					Assert.Same(vFolder, vList.Parent);
					Assert.Contains(vList, vFolder.Children);

					vManager.RenameDisplayGroup(vList, "Trails");
					vManager.RemoveDisplayGroup(vFolder);
					Assert.False(vManager.Exists(vList.Id));
					Assert.DoesNotContain(vFolder, vLibrary.Children);
					Assert.Equal(new[] { "added New Folder True", "added Hikes True", "renamed Trails", "removed Trails", "removed New Folder" }, vHeard);
				}
				finally {
					vManager.DisplayGroupAdded -= vAdded;
					vManager.DisplayGroupRenamed -= vRenamed;
					vManager.DisplayGroupRemoved -= vRemoved;
				}
			});
		}

		[Fact]
		public void AListIsRenamedInTheFolderListsEditBoxAndAnEmptyNameIsRefused() {
			WithMainWindow(new string[0], aMainForm => {
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				ListFolderTag_t vFolder = vLibrary.CreateListFolder(true);
				try {
					DisplayGroup_t vList = vFolder.CreateChild();
					string vOldName = vList.Name;
					FolderList_t vFolderList = (FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single();
					bcapp::Module1.GetDisplayGroupManager().PromptForRename(vList);
					TextBox vBox = vFolderList.Controls.OfType<TextBox>().Single();
					Action<string> vTypeAndEnter = aText => {
						vBox.Text = aText;
						typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vBox, new object[] { new KeyPressEventArgs('\r') });
					};
					vTypeAndEnter("  ");
					Assert.Equal(vOldName, vList.Name);
					Assert.Contains(vBox, vFolderList.Controls.Cast<Control>());
					vTypeAndEnter("Trails");
					Assert.Equal("Trails", vList.Name);
					Assert.DoesNotContain(vBox, vFolderList.Controls.Cast<Control>());
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vFolder);
				}
			});
		}
	}
}
