using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using bc;
using BaseCamp.Client;

namespace BaseCamp {
// Begin class PhotoShareDialog_t
  /// <summary>
  /// This is the dialog for the photo sharing wizard.
  /// </summary>
  internal partial class PhotoShareDialog_t : BaseAppForm_t {
// Begin field IContainer PhotoShareDialog_t::components
    private System.ComponentModel.IContainer components;
// End field IContainer PhotoShareDialog_t::components

// Begin field TableLayoutPanel PhotoShareDialog_t::mMainLayout
    private System.Windows.Forms.TableLayoutPanel mMainLayout;
// End field TableLayoutPanel PhotoShareDialog_t::mMainLayout

// Begin field Button PhotoShareDialog_t::mBackButton
    private System.Windows.Forms.Button mBackButton;
// End field Button PhotoShareDialog_t::mBackButton

// Begin field Button PhotoShareDialog_t::mNextButton
    private System.Windows.Forms.Button mNextButton;
// End field Button PhotoShareDialog_t::mNextButton

// Begin field Button PhotoShareDialog_t::mFinishButton
    private System.Windows.Forms.Button mFinishButton;
// End field Button PhotoShareDialog_t::mFinishButton

// Begin field Button PhotoShareDialog_t::mCancelButton
    private System.Windows.Forms.Button mCancelButton;
// End field Button PhotoShareDialog_t::mCancelButton

// Begin field PhotoShareServiceSelectPage_t PhotoShareDialog_t::mServiceSelectPage
    private PhotoShareServiceSelectPage_t mServiceSelectPage;
// End field PhotoShareServiceSelectPage_t PhotoShareDialog_t::mServiceSelectPage

// Begin field PhotoShareLoginPage_t PhotoShareDialog_t::mLoginPage
    private PhotoShareLoginPage_t mLoginPage;
// End field PhotoShareLoginPage_t PhotoShareDialog_t::mLoginPage

// Begin field PhotoShareAlbumSelectionPage_t PhotoShareDialog_t::mAlbumSelectPage
    private PhotoShareAlbumSelectionPage_t mAlbumSelectPage;
// End field PhotoShareAlbumSelectionPage_t PhotoShareDialog_t::mAlbumSelectPage

// Begin field PhotoShareCommunicationPage_t PhotoShareDialog_t::mCommunicationPage
    private PhotoShareCommunicationPage_t mCommunicationPage;
// End field PhotoShareCommunicationPage_t PhotoShareDialog_t::mCommunicationPage

// Begin field PhotoShareFinishPage_t PhotoShareDialog_t::mFinishPage
    private PhotoShareFinishPage_t mFinishPage;
// End field PhotoShareFinishPage_t PhotoShareDialog_t::mFinishPage

// Begin field WizardPage_t PhotoShareDialog_t::mControlInView
    private WizardPage_t mControlInView;
// End field WizardPage_t PhotoShareDialog_t::mControlInView

// Begin field List<WaypointTag_t> PhotoShareDialog_t::mWaypoints
    private List<WaypointTag_t> mWaypoints;
// End field List<WaypointTag_t> PhotoShareDialog_t::mWaypoints

// Begin field PhotoShareManager_t PhotoShareDialog_t::mPhotoShareManager
    private PhotoShareManager_t mPhotoShareManager;
// End field PhotoShareManager_t PhotoShareDialog_t::mPhotoShareManager

// Begin constructor
    public PhotoShareDialog_t(Form aOwner, List<WaypointTag_t> aWaypoints) : base(aOwner)
    {
      // The list is kept by reference, not copied, so changes the caller makes before
      // UploadPictures runs are seen by the upload.
      mWaypoints = aWaypoints;
      mPhotoShareManager = new PhotoShareManager_t();
      // The pages are built after InitializeComponent because ShowPage below places them into
      // mMainLayout, which only exists from that point.
      InitializeComponent();

      mServiceSelectPage = new PhotoShareServiceSelectPage_t(this);
      mLoginPage = new PhotoShareLoginPage_t(this);
      mAlbumSelectPage = new PhotoShareAlbumSelectionPage_t(this);
      mCommunicationPage = new PhotoShareCommunicationPage_t(this);
      mFinishPage = new PhotoShareFinishPage_t(this);

      // Every request result arrives through these handlers, which move the wizard to its next
      // page; a request without a handler would leave the communication page showing.
      mPhotoShareManager.LoginRequestCompleted += new PhotoShareManagerRequestCompleteHandler_t(HandleLoginCompleted);
      mPhotoShareManager.LoginRequestCancelled += new PhotoShareManagerRequestCancelHandler_t(HandleRequestCancelled);
      mPhotoShareManager.UploadPhotosCompleted += new PhotoShareManagerRequestCompleteHandler_t(HandleUploadPhotosCompleted);
      mPhotoShareManager.UploadPhotosCancelled += new PhotoShareManagerRequestCancelHandler_t(HandleRequestCancelled);
      mPhotoShareManager.AlbumsRequestCompleted += new PhotoShareManagerRequestCompleteHandler_t(HandleAlbumsRequestCompleted);
      mPhotoShareManager.AlbumsRequestCancelled += new PhotoShareManagerRequestCancelHandler_t(HandleRequestCancelled);
      mPhotoShareManager.ProgressChanged += new ProgressChangedEventHandler(HandleProgressChanged);

      // The wizard always opens on service selection; mControlInView is null until this call.
      ShowPage(mServiceSelectPage);
    }
// End constructor

// Begin method PhotoShareDialog_t::ShowPage
    public void ShowPage(WizardPage_t aPage)
    {
      // Showing the page already in view does nothing, so its state is not reset and the buttons
      // are not reconfigured.
      if (mControlInView != aPage) {
        //Remember the minimum size since we are clearing the controls.
        Size tempSize = mMainLayout.Size;
        // The current size becomes the minimum so the layout does not shrink while it is empty and
        // the dialog keeps its size between pages.
        mMainLayout.MinimumSize = tempSize;
        mMainLayout.Controls.Clear();

        mControlInView = aPage;
        mMainLayout.Controls.Add(aPage, 0, 0);

        // The page resets itself before ConfigureButtons asks it which buttons to show and enable.
        mControlInView.SetDefaultState();

        ConfigureButtons();
      }
    }
// End method PhotoShareDialog_t::ShowPage

// Begin method PhotoShareDialog_t::Login
    public void Login(string aUserName, string aPassword)
    {
      //The string copies are here to make an explicit deep copy for the thread start.
      //The BackgroundWorker runs in the context of the GUI but the actual work is done in
      //a secondary thread.
      mPhotoShareManager.StartLogin(String.Copy(aUserName), String.Copy(aPassword));
      // The communication page shows progress until HandleLoginCompleted or a cancel handler
      // changes the page.
      ShowPage(mCommunicationPage);
    }
// End method PhotoShareDialog_t::Login

// Begin method PhotoShareDialog_t::UploadPictures
    public void UploadPictures(string aAlbumId)
    {
      PhotoUpload_t upload;
      NativeInterop.IconData thumb = null;
      List<PhotoUpload_t> uploads = new List<PhotoUpload_t>();

      // Only geotagged photo waypoints with a photo record are uploaded; an empty or photo-free
      // list starts an upload with no items.
      foreach (WaypointTag_t tag in mWaypoints) {
        if (tag.IsGeotaggedPhoto && (tag.PhotoWaypoint != null)) {
          // The thumbnail is passed by reference and disposed after each waypoint, so it is never
          // kept across two passes of the loop.
          tag.CreateThumbnail(ref thumb, 100);
          try {
            upload = new PhotoUpload_t(tag.Name, tag.PhotoWaypoint.FilePath, string.Empty, thumb);
            uploads.Add(upload);
          }
          catch {
            thumb.Dispose();
            throw;
          }
          thumb.Dispose();
        }
      }

      //The string copies are here to make an explicit deep copy for the thread start.
      //The BackgroundWorker runs in the context of the GUI but the actual work is done in
      //a secondary thread.
      string albumId = String.Copy(aAlbumId);
      // The upload runs in the background; its result arrives in HandleUploadPhotosCompleted.
      mPhotoShareManager.StartUploadPhotos(uploads, albumId);
      ShowPage(mCommunicationPage);
    }
// End method PhotoShareDialog_t::UploadPictures

// Begin method PhotoShareDialog_t::IntializePhotoShareModules
    public void IntializePhotoShareModules(ComboBox aComboBox)
    {
      // Items are cleared first so calling this twice does not list each module twice.
      aComboBox.Items.Clear();
      foreach (string moduleName in mPhotoShareManager.PhotoShareModules()) {
        aComboBox.Items.Add(moduleName);
      }
    }
// End method PhotoShareDialog_t::IntializePhotoShareModules

// Begin method PhotoShareDialog_t::InitializeAlbums
    public void InitializeAlbums(PhotoAlbumList_t aAlbumList)
    {
      aAlbumList.FillAlbums(mPhotoShareManager.PhotoAlbums);
    }
// End method PhotoShareDialog_t::InitializeAlbums

// Begin method PhotoShareDialog_t::InitializePhotos
    public void InitializePhotos(PhotoUploadList_t aPhotoList)
    {
      aPhotoList.FillPhotos(mPhotoShareManager.UploadResults);
    }
// End method PhotoShareDialog_t::InitializePhotos

// Begin method PhotoShareDialog_t::SelectPhotoShareModule
    public void SelectPhotoShareModule(int aIndex)
    {
      mPhotoShareManager.SelectPhotoShareModule(aIndex);
    }
// End method PhotoShareDialog_t::SelectPhotoShareModule

// Begin method PhotoShareDialog_t::SelectedPhotoShareModuleName
    public string SelectedPhotoShareModuleName()
    {
      return mPhotoShareManager.SelectedPhotoShareModuleName();
    }
// End method PhotoShareDialog_t::SelectedPhotoShareModuleName

// Begin method PhotoShareDialog_t::SelectedPhotoShareModuleIndex
    public int SelectedPhotoShareModuleIndex()
    {
      return mPhotoShareManager.SelectedPhotoShareModuleIndex();
    }
// End method PhotoShareDialog_t::SelectedPhotoShareModuleIndex

// Begin property PhotoShareDialog_t::ServiceSelectPage
    public WizardPage_t ServiceSelectPage
    {
      get { return mServiceSelectPage; }
    }
// End property PhotoShareDialog_t::ServiceSelectPage

// Begin property PhotoShareDialog_t::LoginPage
    public WizardPage_t LoginPage
    {
      get { return mLoginPage; }
    }
// End property PhotoShareDialog_t::LoginPage

// Begin property PhotoShareDialog_t::CommunicationPage
    public WizardPage_t CommunicationPage
    {
      get { return mCommunicationPage; }
    }
// End property PhotoShareDialog_t::CommunicationPage

// Begin property PhotoShareDialog_t::AlbumSelectPage
    public WizardPage_t AlbumSelectPage
    {
      get { return mAlbumSelectPage; }
    }
// End property PhotoShareDialog_t::AlbumSelectPage

// Begin property PhotoShareDialog_t::FinishPage
    public WizardPage_t FinishPage
    {
      get { return mFinishPage; }
    }
// End property PhotoShareDialog_t::FinishPage

// Begin method PhotoShareDialog_t::OnFormClosing
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // While a request is running the form refuses to close and asks for cancellation at most
      // once; the cancel handler then sets DialogResult to close it.
      if (mPhotoShareManager.IsBusy) {
        if (!mPhotoShareManager.CancellationPending) {
          mPhotoShareManager.CancelRequestAsync();
        }
        e.Cancel = true;
      }

      base.OnFormClosing(e);
    }
// End method PhotoShareDialog_t::OnFormClosing

// Begin method PhotoShareDialog_t::InitializeComponent
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareDialog_t));
      this.mCancelButton = new System.Windows.Forms.Button();
      this.mFinishButton = new System.Windows.Forms.Button();
      this.mNextButton = new System.Windows.Forms.Button();
      this.mBackButton = new System.Windows.Forms.Button();
      this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.FlowLayoutPanel mFlow;
      System.Windows.Forms.TableLayoutPanel mDialogLayout;
      System.Windows.Forms.TableLayoutPanel theLayout;
      System.Windows.Forms.PictureBox theDivider;
      System.Windows.Forms.PictureBox theBanner;
      System.Windows.Forms.ColumnHeader mAlbumHeader;
      mAlbumHeader = new System.Windows.Forms.ColumnHeader();
      mDialogLayout = new System.Windows.Forms.TableLayoutPanel();
      mFlow = new System.Windows.Forms.FlowLayoutPanel();
      theDivider = new System.Windows.Forms.PictureBox();
      theLayout = new System.Windows.Forms.TableLayoutPanel();
      theBanner = new System.Windows.Forms.PictureBox();
      mDialogLayout.SuspendLayout();
      mFlow.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
      theLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(theBanner)).BeginInit();
      this.SuspendLayout();

      //
      // The Album Header
      //
      resources.ApplyResources(mAlbumHeader, "theAlbumHeader");

      //
      // mDialogLayout
      //
      resources.ApplyResources(mDialogLayout, "tableLayoutPanel1");
      mDialogLayout.CausesValidation = false;
      mDialogLayout.Controls.Add(mFlow, 0, 2);
      mDialogLayout.Controls.Add(theDivider, 0, 1);
      mDialogLayout.Controls.Add(theLayout, 0, 0);
      mDialogLayout.Name = "tableLayoutPanel1";
      // 
      // mFlow
      // 
      resources.ApplyResources(mFlow, "flowLayoutPanel1");
      mFlow.CausesValidation = false;
      mFlow.Controls.Add(this.mCancelButton);
      mFlow.Controls.Add(this.mFinishButton);
      mFlow.Controls.Add(this.mNextButton);
      mFlow.Controls.Add(this.mBackButton);
      mFlow.Name = "flowLayoutPanel1";
      // 
      // mCancelButton
      // 
      resources.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.CausesValidation = false;
      this.mCancelButton.MinimumSize = new System.Drawing.Size(80, 24);
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClicked);
      // 
      // mFinishButton
      // 
      resources.ApplyResources(this.mFinishButton, "mFinishButton");
      this.mFinishButton.MinimumSize = new System.Drawing.Size(80, 24);
      this.mFinishButton.Name = "mFinishButton";
      this.mFinishButton.UseVisualStyleBackColor = true;
      this.mFinishButton.Click += new System.EventHandler(this.HandleFinishClicked);
      // 
      // mNextButton
      // 
      resources.ApplyResources(this.mNextButton, "mNextButton");
      this.mNextButton.MinimumSize = new System.Drawing.Size(80, 24);
      this.mNextButton.Name = "mNextButton";
      this.mNextButton.UseVisualStyleBackColor = true;
      this.mNextButton.Click += new System.EventHandler(this.HandleNextClicked);
      // 
      // mBackButton
      // 
      resources.ApplyResources(this.mBackButton, "mBackButton");
      this.mBackButton.MinimumSize = new System.Drawing.Size(80, 24);
      this.mBackButton.Name = "mBackButton";
      this.mBackButton.UseVisualStyleBackColor = true;
      this.mBackButton.Click += new System.EventHandler(this.HandleBackClicked);
      // 
      // theDivider
      // 
      resources.ApplyResources(theDivider, "theDivider");
      theDivider.Name = "theDivider";
      theDivider.TabStop = false;
      // 
      // theLayout
      // 
      resources.ApplyResources(theLayout, "theBannerLayout");
      theLayout.BackColor = System.Drawing.SystemColors.Control;
      theLayout.CausesValidation = false;
      theLayout.Controls.Add(this.mMainLayout, 1, 0);
      theLayout.Controls.Add(theBanner, 0, 0);
      theLayout.Name = "theBannerLayout";
      // 
      // mMainLayout
      // 
      resources.ApplyResources(this.mMainLayout, "mMainLayout");
      this.mMainLayout.CausesValidation = false;
      this.mMainLayout.MinimumSize = new System.Drawing.Size(366, 280);
      this.mMainLayout.Name = "mMainLayout";
      // 
      // theBanner
      // 
      resources.ApplyResources(theBanner, "theBanner");
      theBanner.Name = "theBanner";
      theBanner.TabStop = false;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(mDialogLayout);
      this.Name = "PhotoShareDialog_t";
      mDialogLayout.ResumeLayout(false);
      mDialogLayout.PerformLayout();
      mFlow.ResumeLayout(false);
      mFlow.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
      theLayout.ResumeLayout(false);
      theLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(theBanner)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
// End method PhotoShareDialog_t::InitializeComponent

// Begin method PhotoShareDialog_t::HandleLoginCompleted
    private void HandleLoginCompleted(bool aSucceeded, string aMessage)
    {
      // A successful login goes straight on to fetching albums and stays on the communication page
      // until that finishes.
      if (aSucceeded) {
        mPhotoShareManager.StartRequestAlbums();
      }
      else {
        // A failed login returns to the login page with the service message so the user can try
        // again.
        ShowPage(mLoginPage);
        mLoginPage.ShowText(aMessage);
      }
    }
// End method PhotoShareDialog_t::HandleLoginCompleted

// Begin method PhotoShareDialog_t::HandleAlbumsRequestCompleted
    private void HandleAlbumsRequestCompleted(bool aSucceeded, string aMessage)
    {
      if (aSucceeded) {
        ShowPage(mAlbumSelectPage);
      }
      else {
        // If albums cannot be fetched, the wizard ends on the finish page with the message instead
        // of going back to login.
        ShowPage(mFinishPage);
        mFinishPage.ShowText(aMessage);
      }
    }
// End method PhotoShareDialog_t::HandleAlbumsRequestCompleted

// Begin method PhotoShareDialog_t::HandleUploadPhotosCompleted
    private void HandleUploadPhotosCompleted(bool aSucceeded, string aMessage)
    {
      // Success and failure both end on the finish page; only the message differs.
      ShowPage(mFinishPage);
      mFinishPage.ShowText(aMessage);
    }
// End method PhotoShareDialog_t::HandleUploadPhotosCompleted

// Begin method PhotoShareDialog_t::HandleProgressChanged
    private void HandleProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // UserState must be a string or null, or the cast throws.
      string progressText = (string)e.UserState;
      mCommunicationPage.UpdateProgress(progressText, e.ProgressPercentage);
    }
// End method PhotoShareDialog_t::HandleProgressChanged

// Begin method PhotoShareDialog_t::HandleBackClicked
    private void HandleBackClicked(object sender, EventArgs e)
    {
      // Back and Next are handled by the page in view, which chooses the next page through
      // ShowPage.
      mControlInView.HandleBackClicked(sender, e);
    }
// End method PhotoShareDialog_t::HandleBackClicked

// Begin method PhotoShareDialog_t::HandleNextClicked
    private void HandleNextClicked(object sender, EventArgs e)
    {
      mControlInView.HandleNextClicked(sender, e);
    }
// End method PhotoShareDialog_t::HandleNextClicked

// Begin method PhotoShareDialog_t::HandleFinishClicked
    private void HandleFinishClicked(object sender, EventArgs e)
    {
      Close();
    }
// End method PhotoShareDialog_t::HandleFinishClicked

// Begin method PhotoShareDialog_t::HandleCancelClicked
    private void HandleCancelClicked(object sender, EventArgs e)
    {
      // Disabling Cancel stops repeated clicks while a running request is being cancelled; setting
      // DialogResult closes the dialog through OnFormClosing.
      mCancelButton.Enabled = false;
      DialogResult = DialogResult.Cancel;
    }
// End method PhotoShareDialog_t::HandleCancelClicked

// Begin method PhotoShareDialog_t::HandleRequestCancelled
    private void HandleRequestCancelled()
    {
      // Shared by the login, album and upload cancel events; it closes the dialog the same way as
      // the Cancel button.
      DialogResult = DialogResult.Cancel;
    }
// End method PhotoShareDialog_t::HandleRequestCancelled

// Begin method PhotoShareDialog_t::ConfigureButtons
    private void ConfigureButtons()
    {
      WizardPage_t Page = mControlInView;

      if (Page != null) {
        mBackButton.Visible = Page.VisibleBack();
        mBackButton.Enabled = mControlInView.EnableBack();

        mNextButton.Visible = mControlInView.VisibleNext();
        mNextButton.Enabled = mControlInView.EnableNext();
        mNextButton.Text = mControlInView.NextText();

        mFinishButton.Visible = mControlInView.VisibleFinish();
        mFinishButton.Text = mControlInView.FinishText();
        mFinishButton.Enabled = mControlInView.EnableFinish();

        mCancelButton.Visible = mControlInView.VisibleCancel();
        mCancelButton.Enabled = mControlInView.EnableCancel();
        mCancelButton.Text = mControlInView.CancelText();

        // Enter presses the first enabled button in this order: Finish, Next, Cancel. If none is
        // enabled, the previous AcceptButton stays.
        if (mFinishButton.Enabled) {
          this.AcceptButton = mFinishButton;
        }
        else if (mNextButton.Enabled) {
          this.AcceptButton = mNextButton;
        }
        else if (mCancelButton.Enabled) {
          this.AcceptButton = mCancelButton;
        }
      }
    }
// End method PhotoShareDialog_t::ConfigureButtons

// Begin method PhotoShareDialog_t::Release
    private void Release()
    {
      if (components != null) {
        components.Dispose();
      }
      mPhotoShareManager.Dispose();
    }
// End method PhotoShareDialog_t::Release

// Begin method PhotoShareDialog_t::Dispose
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing) {
        try {
          Release();
        } finally {
          base.Dispose(true);
        }
      } else {
        base.Dispose(false);
      }
    }
// End method PhotoShareDialog_t::Dispose

  }
// End class PhotoShareDialog_t
} //end of namespace BaseCamp
