extern alias bcapp;
using System;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// A search from the Find menu runs through the find controller: it lets go of the picked
	/// result (telling the map), shows the detailed view and hands the filter to the find engine;
	/// Stop Search cancels it and clears the picked result.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class FindControllerTests {
		[Fact]
		public unsafe void AFindMenuSearchClearsThePickedResultAndStopSearchCancelsIt() {
			FindController_t vController = bcapp::Module1.GetFindController();
			int vChanges = 0;
			EventHandler vHandler = (aSender, aArgs) => vChanges++;
			vController.SelectedResultChanged += vHandler;
			try {
				using (FindMenu_t vMenu = new FindMenu_t()) {
					vController.SelectedResult = new TrailResult_t(null);
					ToolStripItem vTrails = vMenu.DropDownItems["mFindNamedTrailsMenuItem"];
					vTrails.PerformClick();
					Assert.Null(vController.SelectedResult);
					Assert.Equal(2, vChanges);
					Assert.Equal(FindViewType_t.eDetailed, vController.FindViewType);
					object[] vSearch = bcapp::EngineStandIn_t.Answer<object[]>("Find", null);
					Assert.Same(vTrails.Tag, vSearch[0]);

					vController.SelectedResult = new TrailResult_t(null);
					vMenu.DropDownItems["mStopSearchMenuItem"].PerformClick();
					Assert.Null(vController.SelectedResult);
					Assert.Equal(4, vChanges);
					Assert.Equal(FindViewType_t.eUninitialized, vController.FindViewType);
					Assert.Null(bcapp::EngineStandIn_t.Answer<object[]>("Find", null));
				}
			}
			finally {
				vController.SelectedResultChanged -= vHandler;
			}
		}

		[Fact]
		public void RefreshRunsTheLastFilterSearchAgainAndTheTopResultsAfterAFindNearest() {
			FindController_t vController = bcapp::Module1.GetFindController();
			using (FindMenu_t vMenu = new FindMenu_t()) {
				ToolStripItem vRefresh = vMenu.DropDownItems["mRefreshFindResultsMenuItem"];
				ToolStripItem vUserData = vMenu.DropDownItems["mFindUserDataMenuItem"];
				vUserData.PerformClick();
				bcapp::EngineStandIn_t.Keep("Find", null, null);
				vRefresh.PerformClick();
				Assert.Same(vUserData.Tag, bcapp::EngineStandIn_t.Answer<object[]>("Find", null)[0]);

				vController.SearchText = "  lake ";
				vMenu.DropDownItems["mFindNearestMenuItem"].PerformClick();
				bcapp::EngineStandIn_t.Keep("Find", null, null);
				vRefresh.PerformClick();
				Assert.Equal(new object[] { null, "lake" }, bcapp::EngineStandIn_t.Answer<object[]>("Find", null));
				Assert.Equal(FindViewType_t.eTop, vController.FindViewType);
			}
		}
	}
}
