extern alias bcapp;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The folder list's own menu (a right-click) in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public class FolderListTests {
		[Fact]
		public void TheFolderListsMenuOnTheLibraryOffersANewListAndMakesItThere() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				bcapp::Module1.GetSelection().SelectDisplayGroup(vLibrary.Id);
				ContextMenuStrip vMenu = ((FolderList_t)aMainForm.Controls.Find("mFolderList", true).Single()).ContextMenuStrip;
				DisplayGroup_t[] vBefore = vLibrary.Children.ToArray();
				vMenu.Show();
				ToolStripItem vNewList = vMenu.Items.Cast<ToolStripItem>().Single(aItem => aItem.Text == "New List");
				Assert.Contains("New List Folder", vMenu.Items.Cast<ToolStripItem>().Select(aItem => aItem.Text));
				vNewList.PerformClick();
				vMenu.Close();
				DisplayGroup_t vList = vLibrary.Children.Except(vBefore).Single();
				bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
				Assert.IsType<ListTag_t>(vList);
			});
		}
	}
}
