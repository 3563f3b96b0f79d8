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
	}
}
