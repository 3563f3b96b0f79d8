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
		public void ManageCustomPoisIsEnabledAndOpensItsDialog() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vMaps = Field<ToolStripMenuItem>(aMainForm, "mMapsMenu");
				Open(vMaps);
				ToolStripMenuItem vManage = Field<ToolStripMenuItem>(vMaps, "mManageCustomPOIsMenuItem");
				Assert.True(vManage.Enabled);
				bool vOpened = false;
				using (Timer vTimer = new Timer { Interval = 100 }) {
					vTimer.Tick += delegate {
						GpiFileManagerDialog_t vDialog = Application.OpenForms.OfType<GpiFileManagerDialog_t>().FirstOrDefault();
						if (vDialog != null) {
							vTimer.Stop();
							vOpened = true;
							vDialog.Close();
						}
					};
					vTimer.Start();
					vManage.PerformClick();
				}
				Assert.True(vOpened);
			});
		}

		[Fact]
		public void DownloadBirdsEyeForTheSelectedListOpensTheWizard() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				Selection_t vSelection = bcapp::Module1.GetSelection();
				DisplayGroup_t vHikes = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Hikes");
				try {
					vSelection.SelectDisplayGroup(vHikes.Id);
					long vPosition = (45L << 32) | 7L;
					bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					ToolStripMenuItem vBirdsEye = Field<ToolStripMenuItem>(aMainForm, "mBirdsEyeMenu");
					vBirdsEye.DropDownItems["mDownloadBirdsEyeMenuItem"].PerformClick();
					// The wizard's area is the box around the selected waypoint.
					BirdsEyeImageryDownloadDialog_t vWizard = Application.OpenForms.OfType<BirdsEyeImageryDownloadDialog_t>().Single();
					int* vBox = (int*)bcapp::Module1.OverlayFactoryProviderBoundingBox(Field<bcapp::NativeInterop.OverlayFactoryHandle>(vWizard, "mOverlayFactory").op_MemberSelection());
					Assert.Equal(new[] { 0, 7, 45, 7, 45 }, new[] { vBox[0] & 0xff, vBox[1], vBox[2], vBox[3], vBox[4] });
				}
				finally {
					bcapp::Module1.DeleteSelectedData(vSelection.DataStore(), vSelection.DisplayDatabase());
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vHikes);
				}
			});
		}

		[Fact]
		public void AdventuresMenuOffersItsCommandsAndCreateAdventureMakesOneToPlayFromTheTrack() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				ToolStripMenuItem vAdventures = Field<ToolStripMenuItem>(aMainForm, "mAdventuresMenu");
				Open(vAdventures);
				Assert.Equal(new[] { "mCreateAdventureMenuItem", "mFindAdventuresMenuItem", "mAdventuresSeparator", "mPlayAdventureMenuItem" }, vAdventures.DropDownItems.Cast<ToolStripItem>().Select(aItem => aItem.Name));
				// No tracks and no adventure selected: nothing to create from or play.
				Assert.False(vAdventures.DropDownItems[0].Enabled);
				Assert.False(vAdventures.DropDownItems[3].Enabled);

				DataStore_t* vLibrary = bcapp::Module1.GetDataStore();
				bcapp::gdb.TrackId_t* vTrack = bcapp::Module1.InsertTrack(vLibrary, "Trail", new long[] { (45L << 32) | 7L, (46L << 32) | 7L });
				bcapp::gdb.TrackId_t* vRoad = bcapp::Module1.InsertTrack(vLibrary, "Road", new long[] { (47L << 32) | 7L, (48L << 32) | 7L });
				DisplayGroup_t vAdventuresGroup = bcapp::Module1.GetAdventureManager().Group;
				try {
					Open(vAdventures);
					Assert.True(vAdventures.DropDownItems[0].Enabled);
					vAdventures.DropDownItems[0].PerformClick();
					// Each track makes one possible adventure, named as it; Next makes Trail's and the
					// description's pages go on to the end.
					SizableWizardDialog_t vWizard = Application.OpenForms.OfType<SizableWizardDialog_t>().Single();
					Func<string, Control> vControl = aName => vWizard.Controls.Find(aName, true).Single();
					ListView vChoices = (ListView)vControl("mList");
					for (int vTry = 0; vTry < 250 && vChoices.VirtualListSize == 0; vTry++) {
						Application.DoEvents();
						System.Threading.Thread.Sleep(20);
					}
					Assert.Equal(2, vChoices.VirtualListSize);
					vChoices.SelectedIndices.Add(1);
					vWizard.NextBtn.PerformClick();
					Assert.Equal("Trail", vControl("mNameTextBox").Text);
					vControl("mDescriptionTextbox").Text = "Up the hill";
					vControl("mActivityTextBox").Text = "Hiking";
					vControl("mNewTagTextBox").Text = "hill";
					((Button)vControl("mAddTagButton")).PerformClick();
					((ComboBox)vControl("mDifficultyComboBox")).SelectedIndex = 3;
					vWizard.NextBtn.PerformClick();
					// The user data page's Annotation, Photo and Video buttons lie side by side.
					Assert.Equal(3, new[] { "mAnnotationButton", "mPhotoButton", "mVideoButton" }.Select(aName => vControl(aName).Left).Distinct().Count());
					// The difficulty picked stays after Back and Next.
					vWizard.BackBtn.PerformClick();
					Assert.Equal(3, ((ComboBox)vControl("mDifficultyComboBox")).SelectedIndex);
					vWizard.NextBtn.PerformClick();
					// Annotation, a click on the map, a text and a name: the adventure's list holds the
					// annotation under Notes, so named and described.
					((Button)vControl("mAnnotationButton")).PerformClick();
					using (Timer vTimer = new Timer { Interval = 100 }) {
						vTimer.Tick += delegate {
							foreach (AnnotationEditDialog_t vDialog in Application.OpenForms.OfType<AnnotationEditDialog_t>().ToArray()) {
								vDialog.Controls.Find("mAnnotationTextBox", true).Single().Text = "Great view";
								vDialog.Controls.Find("mNameTextbox", true).Single().Text = "Lookout";
								vDialog.DialogResult = DialogResult.OK;
							}
						};
						vTimer.Start();
						typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(aMainForm, "mMapView2d"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
					}
					ListViewItem vNote = ((ListView)vControl("mList")).Items.Cast<ListViewItem>().Single(aItem => aItem.Text == "Lookout");
					Assert.Equal("Notes", vNote.Group.Header);
					Assert.Equal("Great view", ((WaypointTag_t)vNote.Tag).Description);
					// Its properties are an annotation's, and leave it one (its symbol has no image in the drop-down).
					Form vProperties = LibraryDataTests.OpenProperties(Field<FolderDataList_t>(aMainForm, "mFolderDataList"), "Lookout");
					// Its position and notes rows lie in the tab's view, below its name.
					Control vRows = vProperties.Controls.Find("AnnotationPropertiesTab_t", true).Single().Controls["mOuterLayout"];
					Assert.All(new[] { "thePositionPanel", "theNotesLayoutPanel" }, aName => Assert.True(vRows.ClientRectangle.IntersectsWith(vRows.Controls[aName].Bounds)));
					// Its Date and Date Created are when it was made.
					Assert.All(new[] { "mDate", "mDateCreated" }, aName => Assert.InRange(DateTime.Parse(vRows.Controls.Find(aName, true).Single().Text), DateTime.Now.AddMinutes(-5), DateTime.Now));
					LibraryDataTests.ClosePropertiesWindow();
					bcapp::NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
					Assert.Equal("Notes", ((ListView)vControl("mList")).Items.Cast<ListViewItem>().Single(aItem => aItem.Text == "Lookout").Group.Header);
					// Video and a click on the map: the list holds a video.
					((Button)vControl("mVideoButton")).PerformClick();
					typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(aMainForm, "mMapView2d"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0) });
					Assert.Single(((ListView)vControl("mList")).Items.Cast<ListViewItem>().Where(aItem => aItem.Group.Header == "Videos"));
					vWizard.NextBtn.PerformClick();
					Assert.False(IsOpen("SizableWizardDialog_t"));

					// The adventure is under Adventures; selected, it lists its own track and can be played.
					DisplayGroup_t vAdventure = vAdventuresGroup.Children.Single();
					Assert.Equal("Trail", vAdventure.Name);
					bcapp::Module1.GetSelection().SelectDisplayGroup(vAdventure.Id);
					Assert.Equal(new[] { "001", "Lookout", "Trail" }, Listed(Field<FolderDataList_t>(aMainForm, "mFolderDataList")));
					// The list header's info button, which edits it, shows with its image and tip, beside
					// the list options button (in one row, not stacked below the header's one row).
					FolderDataListHeaderBar_t vHeader = Field<FolderDataListHeaderBar_t>(aMainForm, "mFolderDataListHeaderPanel");
					ToolStripItem vInfo = Field<ToolStripItem>(vHeader, "mInfoButton");
					Assert.True(vInfo.Visible && vInfo.Image != null);
					Assert.Equal("Edit Adventure", vInfo.ToolTipText);
					ToolStripItem vOptions = Field<ToolStripItem>(vHeader, "mStripMenuItem");
					Assert.Equal(vInfo.Bounds.Top, vOptions.Bounds.Top);
					Assert.True(vOptions.Bounds.Left >= vInfo.Bounds.Right);
					Open(vAdventures);
					Assert.True(vAdventures.DropDownItems[3].Enabled);
					// Play Adventure gives the window to the map and plays once the map has drawn;
					// Close on its playback bar stops it and gives the window back.
					vAdventures.DropDownItems[3].PerformClick();
					AdventureModePlaybackForm_t vPlayback = Application.OpenForms.OfType<AdventureModePlaybackForm_t>().Single();
					Assert.False(Field<MenuStrip>(aMainForm, "mMainMenuStrip").Visible);
					for (int vTry = 0; vTry < 250 && AdventureModeController_t.Instance.AdventureModeAnimator->State != PlayerState_t.ePlaying; vTry++) {
						Application.DoEvents();
						System.Threading.Thread.Sleep(20);
					}
					Assert.Equal(PlayerState_t.ePlaying, AdventureModeController_t.Instance.AdventureModeAnimator->State);
					// Playing, it moves along the track (the seek bar, the time), at 1x; paused, it
					// holds; played from near the end, it stops at the end.
					bcapp::NativeInterop.SeekBar_t vSeekBar = Field<bcapp::NativeInterop.SeekBar_t>(vPlayback, "mSeekbar");
					Func<Func<bool>, int, bool> vWait = (aDone, aTries) => {
						for (int vTry = 0; vTry < aTries && !aDone(); vTry++) {
							Application.DoEvents();
							System.Threading.Thread.Sleep(20);
						}
						return aDone();
					};
					Assert.True(vWait(() => vSeekBar.Value > 0.0, 250));
					Assert.Equal("1x", Field<Label>(vPlayback, "mSpeedLabel").Text);
					Assert.NotEqual("Time", Field<Label>(vPlayback, "mTimeLabel").Text);
					MethodInfo vClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
					Control vPlayPause = Field<Control>(vPlayback, "mPlayPauseButton");
					vClick.Invoke(vPlayPause, new object[] { EventArgs.Empty });
					double vHeld = vSeekBar.Value;
					Assert.False(vWait(() => vSeekBar.Value != vHeld, 25));
					vSeekBar.Value = vSeekBar.Maximum * 0.99;
					vClick.Invoke(vPlayPause, new object[] { EventArgs.Empty });
					Assert.True(vWait(() => vSeekBar.Value == vSeekBar.Maximum, 250));
					Assert.Equal(PlayerState_t.eStopped, AdventureModeController_t.Instance.AdventureModeAnimator->State);
					Field<Button>(vPlayback, "mCloseButton").PerformClick();
					for (int vTry = 0; vTry < 250 && IsOpen("AdventureModePlaybackForm_t"); vTry++) {
						Application.DoEvents();
					}
					Assert.False(IsOpen("AdventureModePlaybackForm_t"));
					Assert.True(Field<MenuStrip>(aMainForm, "mMainMenuStrip").Visible);
				}
				finally {
					foreach (DisplayGroup_t vAdventure in vAdventuresGroup.Children.ToArray()) {
						bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(vAdventure);
					}
					bcapp::Module1.EraseItem(vLibrary, "Tracks", (IntPtr)vTrack);
					bcapp::Module1.EraseItem(vLibrary, "Tracks", (IntPtr)vRoad);
				}
			});
		}

		[Fact]
		public void CreateAdventuresCoverPhotoIsAPickedImageFileKeptForEditingAndTheWizardOffersNoOptions() {
			// The photo lies in a folder of its own, which goes after the test: Mono's file dialog makes thumbnails
			// of the images in the folder it shows (the temp folder) on a thread of its own, and closing it while
			// that runs could hang in FileDialog.CleanupOnClose.
			string vFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			string vPhoto = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(vFolder).FullName, "cover.png");
			using (var vImage = new System.Drawing.Bitmap(40, 30)) {
				vImage.Save(vPhoto, System.Drawing.Imaging.ImageFormat.Png);
			}
			try {
				LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
					DataStore_t* vLibrary = bcapp::Module1.GetDataStore();
					bcapp::gdb.TrackId_t* vTrack = bcapp::Module1.InsertTrack(vLibrary, "Ridge", new long[] { (45L << 32) | 7L, (46L << 32) | 7L });
					DisplayGroup_t vAdventuresGroup = bcapp::Module1.GetAdventureManager().Group;
					try {
						ToolStripMenuItem vAdventures = Field<ToolStripMenuItem>(aMainForm, "mAdventuresMenu");
						Open(vAdventures);
						vAdventures.DropDownItems[0].PerformClick();
						SizableWizardDialog_t vWizard = Application.OpenForms.OfType<SizableWizardDialog_t>().Single();
						Assert.False(vWizard.OptionBtn.Visible);
						ListView vChoices = (ListView)vWizard.Controls.Find("mList", true).Single();
						for (int vTry = 0; vTry < 250 && vChoices.VirtualListSize == 0; vTry++) {
							Application.DoEvents();
							System.Threading.Thread.Sleep(20);
						}
						vChoices.SelectedIndices.Add(0);
						vWizard.NextBtn.PerformClick();
						Func<PictureBox> vCover = () => (PictureBox)Application.OpenForms.OfType<SizableWizardDialog_t>().Single().Controls.Find("mCoverPhoto", true).Single();
						Action<Func<Form, bool>> vChange = aAnswer => FileMenuTests.WithDialogs(() => ((Button)vWizard.Controls.Find("mChangeCoverPhotoButton", true).Single()).PerformClick(), aAnswer);
						// Cancel leaves the adventure without a cover; a picked file shows at once.
						vChange(aForm => { aForm.Controls.OfType<Button>().Single(aButton => aButton.Text == "Cancel").PerformClick(); return true; });
						Assert.Null(vCover().Image);
						vChange(aForm => FileMenuTests.AnswerFileDialog(aForm, vPhoto));
						Assert.Equal(new System.Drawing.Size(40, 30), vCover().Image.Size);
						vWizard.CloseBtn.PerformClick();

						// Edited again, the adventure shows its cover.
						bcapp::Module1.GetAdventureEditor().EditAdventure((Adventure_t)vAdventuresGroup.Children.Single());
						Assert.Equal(new System.Drawing.Size(40, 30), vCover().Image.Size);
					}
					finally {
						foreach (SizableWizardDialog_t vOpen in Application.OpenForms.OfType<SizableWizardDialog_t>().ToArray()) {
							vOpen.Close();
						}
						foreach (DisplayGroup_t vAdventure in vAdventuresGroup.Children.ToArray()) {
							bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(vAdventure);
						}
						bcapp::Module1.EraseItem(vLibrary, "Tracks", (IntPtr)vTrack);
					}
				});
			}
			finally {
				System.IO.Directory.Delete(vFolder, true);
			}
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
		public void SortByListsTheColumnsAndReordersTheDataList() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				FolderDataList_t vList = Field<FolderDataList_t>(aMainForm, "mFolderDataList");
				Selection_t vSelection = bcapp::Module1.GetSelection();
				DisplayGroup_t vHikes = ((ListTag_t)bcapp::Module1.qvp().AllData).CreateChild("Hikes");
				try {
					vSelection.SelectDisplayGroup(vHikes.Id);
					long vPosition = (45L << 32) | 7L;
					for (int vIndex = 0; vIndex < 3; vIndex++) {
						bcapp::Module1.CreateWaypointAtPosition((bcapp::geo.Position_t*)&vPosition);
					}
					ToolStripMenuItem vSortBy = Field<ToolStripMenuItem>(aMainForm, "mSortByMenuItem");
					Open(vSortBy);
					ToolStripMenuItem[] vItems = vSortBy.DropDownItems.OfType<ToolStripMenuItem>().ToArray();
					Assert.Equal(vList.Columns.Cast<ColumnHeader>().Select(aColumn => aColumn.Text == "" ? aColumn.Name : aColumn.Text).Concat(new[] { "Ascending", "Descending" }), vItems.Select(aItem => aItem.Text));

					// Sorted by name, then by the type, then by the name again in the other order.
					vItems.Single(aItem => aItem.Text == "Name").PerformClick();
					Assert.Equal(new[] { "001", "002", "003" }, Listed(vList));
					ToolStripMenuItem vType = vItems.Single(aItem => aItem.Text == "Type");
					vType.PerformClick();
					Assert.Same(vType.Tag, vList.DataCache.SortByColumn);
					Open(vSortBy);
					vSortBy.DropDownItems.OfType<ToolStripMenuItem>().Single(aItem => aItem.Text == "Name").PerformClick();
					Open(vSortBy);
					vSortBy.DropDownItems.OfType<ToolStripMenuItem>().Single(aItem => aItem.Text == "Descending").PerformClick();
					Assert.Equal(SortOrder.Descending, vList.DataCache.SortOrder);
					Assert.Equal(new[] { "003", "002", "001" }, Listed(vList));
				}
				finally {
					foreach (string vName in Listed(vList)) {
						vSelection.Set(WaypointTag_t.Waypoint(vName));
						bcapp::Module1.DeleteSelectedData(vSelection.DataStore(), vSelection.DisplayDatabase());
					}
					bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vHikes);
				}
			});
		}

		private static string[] Listed(FolderDataList_t aList) {
			return Enumerable.Range(0, aList.DataCache.Count).Select(aIndex => aList.DataCache.CurrentCache.Keys[aIndex].Key).ToArray();
		}
	}
}
