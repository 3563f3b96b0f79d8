extern alias bcapp;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The user data editor's enabled states that the Edit menu and the folder list's menu show,
	/// for the group selected in the library.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class UserDataEditorTests {
		[Fact]
		public void FolderCommandsFollowTheSelectedGroupAndDataCommandsNeedSelectedData() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				UserDataEditor_t vEditor = bcapp::Module1.GetUserDataEditor();
				Selection_t vSelection = bcapp::Module1.GetSelection();
				ListTag_t vLibrary = (ListTag_t)bcapp::Module1.qvp().AllData;
				ListFolderTag_t vFolder = vLibrary.CreateListFolder(true);
				try {
					// A folder of the user's may be renamed and removed, with or without its data.
					vSelection.SelectDisplayGroup(vFolder.Id);
					Assert.Equal(new[] { true, true, true }, new[] { vEditor.RenameFolderEnabled(), vEditor.RemoveFolderEnabled(), vEditor.RemoveFolderAndDeleteDataEnabled() });

					// The library's own "All Data" list may not.
					vSelection.SelectDisplayGroup(vLibrary.Id);
					Assert.Equal(new[] { false, false, false }, new[] { vEditor.RenameFolderEnabled(), vEditor.RemoveFolderEnabled(), vEditor.RemoveFolderAndDeleteDataEnabled() });

					// With no data selected, the data commands stay off.
					Assert.True(vSelection.Empty());
					Assert.Equal(new[] { false, false, false, false }, new[] { vEditor.DeleteEnabled(), vEditor.CutEnabled(), vEditor.RenameEnabled(), vEditor.DuplicateEnabled() });
				}
				finally {
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vFolder);
				}
			});
		}
	}
}
