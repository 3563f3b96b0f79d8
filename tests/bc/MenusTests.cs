extern alias bcapp;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The main window's Maps, BirdsEye and Adventures menus and View's data list filter, toolbars
	/// and Sort By, clicked as a user clicks them (under Xvfb).
	/// </summary>
	[Collection("AppLifeCycle")]
	public unsafe class MenusTests {
		private static T Field<T>(object aOwner, string aName) {
			return (T)aOwner.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aOwner);
		}

		private static void Open(ToolStripDropDownItem aMenu) {
			aMenu.ShowDropDown();
			aMenu.HideDropDown();
		}

		private static bool IsOpen(string aFormType) {
			return Application.OpenForms.Cast<Form>().Any(aForm => aForm.GetType().Name == aFormType);
		}

		[Fact]
		public void MapsMenuOpensAndCustomPoiFilesAreTurnedOffAndOn() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vMaps = Field<ToolStripMenuItem>(aMainForm, "mMapsMenu");
				Open(vMaps);
				// No custom POI file is installed: Manage Custom POIs is off and its dialog lists none.
				Assert.False(Field<ToolStripMenuItem>(vMaps, "mManageCustomPOIsMenuItem").Enabled);
				using (GpiFileManagerDialog_t vDialog = new GpiFileManagerDialog_t(aMainForm)) {
					Assert.Empty(Field<ListView>(vDialog, "mGpiFileList").Items);
				}

				bcapp::Standard.NativeString* vId = bcapp::Module1.NewNativeString("trails.gpi");
				IntPtr vStore = (IntPtr)bcapp::Module1.GetGpiFileStore();
				GpiFileManager_t.Instance.DisableGpiFile(vId);
				Assert.Equal(false, bcapp::EngineStandIn_t.Answer<object>("GpiFileOn:trails.gpi", vStore));
				GpiFileManager_t.Instance.EnableGpiFile(vId);
				Assert.Equal(true, bcapp::EngineStandIn_t.Answer<object>("GpiFileOn:trails.gpi", vStore));
			});
		}

		[Fact]
		public void DownloadBirdsEyeForTheSelectedListOpensTheWizard() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				bcapp::Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelectedDisplayGroup();
				Assert.True(IsOpen("BirdsEyeImageryDownloadDialog_t"));
			});
		}

		[Fact]
		public void AdventuresMenuOffersItsCommandsAndCreateAdventureOpensTheWizard() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vAdventures = Field<ToolStripMenuItem>(aMainForm, "mAdventuresMenu");
				Open(vAdventures);
				Assert.Equal(new[] { "mCreateAdventureMenuItem", "mFindAdventuresMenuItem", "mAdventuresSeparator", "mPlayAdventureMenuItem" }, vAdventures.DropDownItems.Cast<ToolStripItem>().Select(aItem => aItem.Name));
				// No tracks and no adventure selected: nothing to create from or play.
				Assert.False(vAdventures.DropDownItems[0].Enabled);
				Assert.False(vAdventures.DropDownItems[3].Enabled);

				bcapp::Module1.GetAdventureEditor().CreateAdventure();
				Assert.True(IsOpen("SizableWizardDialog_t"));
			});
		}

		[Fact]
		public void EachDataListFilterItemFiltersTheDataList() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = Field<FolderDataList_t>(aMainForm, "mFolderDataList");
				foreach (var vFilter in new[] { Tuple.Create("mWaypointsFilterItem", DataFilterType_t.eWaypoint), Tuple.Create("mRoutesFilterItem", DataFilterType_t.eRoute), Tuple.Create("mTracksFilterItem", DataFilterType_t.eTrack), Tuple.Create("mBEFilterItem", DataFilterType_t.eJovl), Tuple.Create("mCMFilterItem", DataFilterType_t.eKovl), Tuple.Create("mGeocachesFilterItem", DataFilterType_t.eGeoCache), Tuple.Create("mPhotosFilterItem", DataFilterType_t.eGeotaggedPhoto), Tuple.Create("mAllDataFilterItem", DataFilterType_t.eAll) }) {
					Field<ToolStripMenuItem>(aMainForm, vFilter.Item1).PerformClick();
					Assert.Equal(vFilter.Item2, vList.DataCache.CurrentFilter);
				}
			});
		}

		[Fact]
		public void ToolbarItemsHideAndShowTheirToolStrips() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStrip vViewToolStrip = Field<ToolStrip>(aMainForm, "mViewToolStrip");
				ToolStripMenuItem vViewItem = Field<ToolStripMenuItem>(aMainForm, "mViewMenuItem");
				vViewItem.PerformClick();
				Assert.False(vViewToolStrip.Visible);
				vViewItem.PerformClick();
				Assert.True(vViewToolStrip.Visible);

				// The tool strips' right-click menu does the same.
				ToolStrip vDrawing = Field<ToolStrip>(aMainForm, "mDrawingToolStrip");
				Field<ToolStripMenuItem>(aMainForm, "mDrawingContextItem").PerformClick();
				Assert.False(vDrawing.Visible);
			});
		}

		[Fact]
		public void SortByListsTheColumnsAndSortsByTheClickedOneInEitherOrder() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = Field<FolderDataList_t>(aMainForm, "mFolderDataList");
				ToolStripMenuItem vSortBy = Field<ToolStripMenuItem>(aMainForm, "mSortByMenuItem");
				Open(vSortBy);
				ToolStripMenuItem[] vItems = vSortBy.DropDownItems.OfType<ToolStripMenuItem>().ToArray();
				Assert.Equal(vList.Columns.Count + 2, vItems.Length);
				Assert.Equal(new[] { "Ascending", "Descending" }, vItems.Skip(vList.Columns.Count).Select(aItem => aItem.Text));
				Assert.Same(vList.DataCache.SortByColumn, vItems.Single(aItem => aItem.Checked && aItem.Tag != null).Tag);

				ToolStripMenuItem vOther = vItems.First(aItem => aItem.Tag != null && !aItem.Checked);
				vOther.PerformClick();
				Assert.Same(vOther.Tag, vList.DataCache.SortByColumn);
				Assert.Equal(SortOrder.Ascending, vList.DataCache.SortOrder);

				Open(vSortBy);
				vSortBy.DropDownItems.OfType<ToolStripMenuItem>().Single(aItem => aItem.Text == "Descending").PerformClick();
				Assert.Equal(SortOrder.Descending, vList.DataCache.SortOrder);
				Assert.Same(vOther.Tag, vList.DataCache.SortByColumn);
			});
		}
	}
}
