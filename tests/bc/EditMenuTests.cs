extern alias bcapp;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>The Edit menu's jobs on a list's data in the main window as the program starts it.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class EditMenuTests {
		private static void Click(object aTarget, string aHandler) {
			aTarget.GetType().GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aTarget, new object[] { null, System.EventArgs.Empty });
		}

		private static void InList(string aName, System.Action<Selection_t> aTest) {
			Selection_t vSelection = bcapp::Module1.GetSelection();
			DisplayGroup_t vList = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild(aName);
			try {
				vSelection.SelectDisplayGroup(vList.Id);
				aTest(vSelection);
			}
			finally {
				vSelection.Clear();
				bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vList);
			}
		}

		[Fact]
		public void SelectAllSelectsEveryRowAndCopyPutsTheirNamesOnTheClipboard() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Walks", aSelection => {
				long vPosition = (45L << 32) | 7L;
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
				Click(aMainForm, "HandleEditSelectionAllClicked");
				Assert.Equal(2u, aSelection.size());

				Click(aMainForm, "HandleEditCopyClicked");
				FolderDataList_t vList = (FolderDataList_t)aMainForm.Controls.Find("mFolderDataList", true).Single();
				Assert.Equal(string.Join("\r\n", vList.DataCache.CurrentCache.Keys.Select(aKey => aKey.Key)), Clipboard.GetText());
			}));
		}

		[Fact]
		public void FilterTrackByDistanceKeepsPointsTheDistanceApart() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => InList("Rides", aSelection => {
				// Eleven points ten metres apart northwards (1073 semicircles of latitude each).
				List<long> vPoints = Enumerable.Range(0, 11).Select(aIndex => (long)(500000000 + aIndex * 1073)).ToList();
				bcapp::Module1.InsertTrack(aSelection.DataStore(), "Filtered ride", vPoints);
				aSelection.Set(TrackTag_t.Track("Filtered ride"));

				using (TrackFilterDialog_t vDialog = new TrackFilterDialog_t(aMainForm)) {
					Control vDistance = vDialog.Controls.Find("mDistance", true).Single();
					((RadioButton)vDialog.Controls.Find("mDistanceOption", true).Single()).Checked = true;
					((NumericTextBox_t)vDistance).Value = 25;
					Click(vDialog, "HandleOkClicked");
				}
				Assert.Equal(5, TrackTag_t.Track("Filtered ride").Points);
			}));
		}
	}
}
