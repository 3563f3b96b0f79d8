extern alias bcapp;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The folder list's lists and its own menu (a right-click) in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class FolderListTests {
		[Fact]
		public void TheFolderListsMenuOnTheLibraryOffersANewListAndANewListFolder() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::Module1.GetSelection().SelectDisplayGroup(bcapp::Module1.qvp().AllData.Id);
				ContextMenuStrip vMenu = ((FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single()).ContextMenuStrip;
				vMenu.Show();
				string[] vItems = vMenu.Items.Cast<ToolStripItem>().Select(aItem => aItem.Text).ToArray();
				vMenu.Close();
				Assert.Contains("New List", vItems);
				Assert.Contains("New List Folder", vItems);
			});
		}

		[Fact]
		public void TheLibrarysListsAndTheirItemsAreWrittenToTheDataFolderWhenTheyChange() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				string vName = "Kept " + Guid.NewGuid().ToString("N");
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild(vName);
				Func<XElement> vKept = () => XDocument.Load(Path.Combine(bcapp::Module1.GetAppDataPath(), "Lists.xml")).Root.Elements("List").SingleOrDefault(aList => (string)aList.Attribute("Name") == vName);
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					long vPosition = 0;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					string vWaypoint = bcapp::Module1.UserItemName((void*)bcapp::Module1.UserTable("Waypoints", bcapp::Module1.StoreDatabase(((ListTag_t)vList).DataStore)).Keys.Single());
					Assert.Equal(new[] { vWaypoint }, vKept().Elements("Item").Select(aItem => (string)aItem.Attribute("Name")));
				}
				finally {
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
				Assert.Null(vKept());
			});
		}

		[Fact]
		public void FileNewOffersANewListAndListFolderOnTheLibraryButNotInAList() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vNew = (ToolStripMenuItem)typeof(MainForm_t).GetField("mFileNewMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm);
				Func<string[]> vOffered = () => {
					vNew.ShowDropDown();
					vNew.HideDropDown();
					return vNew.DropDownItems.Cast<ToolStripItem>().Where(aItem => aItem.Enabled && aItem.Text != string.Empty).Select(aItem => aItem.Name).ToArray();
				};
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				DisplayGroup_t vList = vLibrary.CreateChild("Walks");
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vLibrary.Id);
					Assert.Subset(new System.Collections.Generic.HashSet<string>(vOffered()), new System.Collections.Generic.HashSet<string> { "mFileNewListMenuItem", "mFileNewListFolderMenuItem", "mFileNewWaypointMenuItem" });
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					Assert.DoesNotContain("mFileNewListMenuItem", vOffered());
					Assert.Contains("mFileNewWaypointMenuItem", vOffered());
				}
				finally {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vLibrary.Id);
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}

		[Fact]
		public void TheHeaderBarNamesTheSelectedListAndTheStatusBarCountsTheSelectedRows() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Walks");
				try {
					bcapp::Module1.GetSelection().SelectDisplayGroup(vList.Id);
					Assert.Equal("Walks", aMainForm.Controls.Find("mFolderDataListHeaderPanel", true).Single().Controls.Find("mLabel", true).Single().Text);
					long vPosition = 0;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					FolderDataList_t vRows = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
					vRows.SelectedIndices.Clear();
					vRows.SelectedIndices.Add(0);
					vRows.SelectedIndices.Add(1);
					Assert.Equal("2 selected", ((ToolStripStatusLabel)typeof(MainForm_t).GetField("mStatusLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aMainForm)).Text);
				}
				finally {
					bcapp::Module1.GetSelection().Clear();
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				}
			});
		}
	}
}
