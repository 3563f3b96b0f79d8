using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The adventure creation wizard: the user picks one of the adventures that the tracks make,
	/// names and describes it, and adds notes, photos and videos to it. Editing an adventure opens
	/// the wizard on its description. One wizard window is open at a time.
	/// </summary>
	internal class AdventureCreationWizardController_t : IDisposable
	{
		private enum Page_t
		{
			eSelectAdventure,
			eDataEntry,
			eAddUserData
		}

		private SizableWizardDialog_t mDialog;
		private AdventureSelectionListCache_t mCache;
		private AdventureCreationWizardSelectAdventureControl_t mSelectPage;
		private AdventureCreationWizardDataEntryControl_t mDataEntryPage;
		private AdventureCreationWizardAddUserDataControl_t mAddUserDataPage;
		private Adventure_t mAdventure;
		private Page_t mPage;
		private bool mEditing;

		/// <summary>
		/// Adventures are made from tracks, so without any there is nothing to make one from.
		/// </summary>
		public static bool HasAdventureSources()
		{
			return Module1.HasTracks();
		}

		/// <summary>
		/// All the data in the program is searched for adventures.
		/// </summary>
		public void ShowWizard()
		{
			OpenSelection();
			mCache.Fill(new List<DisplayGroup_t>(Module1.GetDisplayGroupManager().Roots));
		}

		public void ShowWizard(DisplayGroup_t aDisplayGroup)
		{
			if (aDisplayGroup == null)
			{
				ShowWizard();
				return;
			}
			OpenSelection();
			mCache.Fill(aDisplayGroup);
		}

		/// <summary>
		/// The adventures already found for the group (a device's, for example) are offered.
		/// </summary>
		public void ShowWizard(DisplayGroup_t aDisplayGroup, NativeInterop.AdventureList aPossibleAdventures)
		{
			OpenSelection();
			mCache.Fill(aPossibleAdventures);
		}

		public unsafe void ShowWizard(DisplayGroup_t aDisplayGroup, Standard.TrackList* aTrackIds)
		{
			OpenSelection();
			mCache.Fill(aDisplayGroup, aTrackIds);
		}

		public unsafe void ShowWizard(DisplayGroup_t aDisplayGroup, gdb.TrackId_t* aTrackId)
		{
			OpenSelection();
			mCache.Fill(aDisplayGroup, (Database.TrackId_t*)aTrackId);
		}

		/// <summary>
		/// The adventure's description opens; its adventure can't be changed for another.
		/// </summary>
		public void ShowWizard(Adventure_t aAdventure)
		{
			Open();
			mEditing = true;
			mAdventure = aAdventure;
			ShowPage(Page_t.eDataEntry);
		}

		public void CloseWizard()
		{
			if (mDialog != null)
			{
				mDialog.Close();
			}
		}

		private void OpenSelection()
		{
			Open();
			mEditing = false;
			mAdventure = null;
			ShowPage(Page_t.eSelectAdventure);
		}

		/// <summary>
		/// The wizard window and its pages are made when it opens and go when it closes.
		/// </summary>
		private void Open()
		{
			if (mDialog != null)
			{
				mDialog.Activate();
				return;
			}
			mDialog = new SizableWizardDialog_t(Module1.GetApplication().MainWindowHandle);
			mCache = new AdventureSelectionListCache_t();
			mSelectPage = new AdventureCreationWizardSelectAdventureControl_t(mDialog);
			mSelectPage.Initialize(mCache);
			mDataEntryPage = new AdventureCreationWizardDataEntryControl_t(mDialog);
			mDataEntryPage.ChangeCoverPhotoClick += HandleChangeCoverPhotoClick;
			mAddUserDataPage = new AdventureCreationWizardAddUserDataControl_t(mDialog);
			mAddUserDataPage.AddAnnotationClick += HandleAddAnnotationClick;
			mAddUserDataPage.AddPhotoClick += HandleAddPhotoClick;
			mAddUserDataPage.AddVideoClick += HandleAddVideoClick;
			mDialog.BackBtn.Click += HandleBackClick;
			mDialog.NextBtn.Click += HandleNextClick;
			mDialog.CloseBtn.Click += HandleCloseClick;
			mDialog.FormClosed += HandleDialogClosed;
			mDialog.Show();
		}

		private void ShowPage(Page_t aPage)
		{
			mPage = aPage;
			mDialog.BackBtn.Enabled = aPage == Page_t.eAddUserData || (aPage == Page_t.eDataEntry && !mEditing);
			mDialog.NextBtn.Enabled = true;
			switch (aPage)
			{
				case Page_t.eSelectAdventure:
					mDialog.Display(mSelectPage, null);
					break;
				case Page_t.eDataEntry:
					mDialog.Display(mDataEntryPage, mAdventure);
					break;
				case Page_t.eAddUserData:
					mDialog.Display(mAddUserDataPage, mAdventure);
					break;
			}
		}

		/// <summary>
		/// From the selection the chosen adventure is made; the description goes on only when it
		/// is valid; the last page closes the wizard.
		/// </summary>
		private unsafe void HandleNextClick(object aSender, EventArgs aArgs)
		{
			switch (mPage)
			{
				case Page_t.eSelectAdventure:
					adv.AdventureRecipe_t* vRecipe = mSelectPage.SelectedAdventureRecipe;
					if (vRecipe != null)
					{
						mAdventure = Module1.CreateAdventure(vRecipe);
						if (mAdventure != null)
						{
							ShowPage(Page_t.eDataEntry);
						}
					}
					break;
				case Page_t.eDataEntry:
					if (mDataEntryPage.HasValidData())
					{
						ShowPage(Page_t.eAddUserData);
					}
					break;
				case Page_t.eAddUserData:
					CloseWizard();
					break;
			}
		}

		private void HandleBackClick(object aSender, EventArgs aArgs)
		{
			if (mPage == Page_t.eAddUserData)
			{
				ShowPage(Page_t.eDataEntry);
			}
			else if (mPage == Page_t.eDataEntry && !mEditing)
			{
				ShowPage(Page_t.eSelectAdventure);
			}
		}

		private void HandleCloseClick(object aSender, EventArgs aArgs)
		{
			CloseWizard();
		}

		/// <summary>
		/// Notes, photos and videos are added on the map with the adventure tools.
		/// </summary>
		private void HandleAddAnnotationClick(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.eAnnotationCreate);
		}

		private void HandleAddPhotoClick(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.ePhotoWaypointCreate);
		}

		private void HandleAddVideoClick(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.eVideoWaypointCreate);
		}

		/// <summary>
		/// The image file picked becomes the adventure's cover photo, which its page then shows;
		/// Cancel keeps the cover it has.
		/// </summary>
		private unsafe void HandleChangeCoverPhotoClick(object aSender, EventArgs aArgs)
		{
			using (OpenFileDialog vDialog = new OpenFileDialog())
			{
				vDialog.Filter = "Photos (*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|All files (*.*)|*.*";
				vDialog.CheckFileExists = true;
				if (vDialog.ShowDialog(mDialog) == DialogResult.OK)
				{
					Module1.SetAdventureCoverPhoto(mAdventure.Adventure, vDialog.FileName);
				}
			}
		}

		private void HandleDialogClosed(object aSender, FormClosedEventArgs aArgs)
		{
			Release();
		}

		/// <summary>
		/// The pages and the cache go with the closed window (which disposes itself); the next
		/// ShowWizard makes them again.
		/// </summary>
		private void Release()
		{
			if (mDialog == null)
			{
				return;
			}
			SizableWizardDialog_t vDialog = mDialog;
			mDialog = null;
			vDialog.FormClosed -= HandleDialogClosed;
			vDialog.BackBtn.Click -= HandleBackClick;
			vDialog.NextBtn.Click -= HandleNextClick;
			vDialog.CloseBtn.Click -= HandleCloseClick;
			mDataEntryPage.ChangeCoverPhotoClick -= HandleChangeCoverPhotoClick;
			mAddUserDataPage.AddAnnotationClick -= HandleAddAnnotationClick;
			mAddUserDataPage.AddPhotoClick -= HandleAddPhotoClick;
			mAddUserDataPage.AddVideoClick -= HandleAddVideoClick;
			mSelectPage.Dispose();
			mDataEntryPage.Dispose();
			mAddUserDataPage.Dispose();
			mCache.Dispose();
			mAdventure = null;
		}

		public void Dispose()
		{
			if (mDialog != null)
			{
				mDialog.Close();
			}
			Release();
		}
	}
}
