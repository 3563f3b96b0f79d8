/*
 * Shows the properties of a photo waypoint: its name, position, creation date and display mode,
 * plus the photo, with buttons to view it, save a copy, refresh the thumbnail and step through the
 * selection. ShowProperties binds the controls to the waypoint and subscribes to its events, and
 * HideProperties undoes both; Dispose reaches HideProperties through DestroyComponents. The photo
 * loads on a BackgroundWorker: StartWorker passes the file path, HandleImageLoadStart builds a
 * bitmap off the UI thread, and HandleImageLoadComplete shows it. Display mode changes flow both
 * ways between the combo box and the waypoint, and each direction detaches the other's handler
 * while it writes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class GeotaggedPhotoPropertiesTab_t : UserControl, NativeInterop.PropertiesControlIntf_t
	{
		public GeotaggedPhotoPropertiesTab_t()
		{
			mHasPendingTask = false;
			try
			{
				InitializeComponent();
				// The combo box offers only the two photo display modes.
				mDisplayMode.BeginUpdate();
				mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.DM_PHOTO_WAYPOINT));
				mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.DM_PHOTO_WAYPOINT_ALWAYS));
				mDisplayMode.EndUpdate();
				// The status text that StartWorker and HandleImageLoadComplete put in the picture
				// box is drawn by this handler.
				mPictureBox.Paint += HandlePictureBoxPaint;
				Module1.InitializeFlowPanel(mFlowPanel);
			}
			catch (Exception)
			{
				// Calls the base directly, skipping DestroyComponents, whose steps assume
				// InitializeComponent finished.
				base.Dispose(true);
				throw;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DestroyComponents();
				}
				finally
				{
					// Runs in finally, so the base is disposed even if DestroyComponents throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Returns an empty string when the waypoint has no photo waypoint; mWaypoint must be set.
		/// </summary>
		private string GetPhotoLink()
		{
			string result = string.Empty;
			if (mWaypoint.PhotoWaypoint != null)
			{
				result = mWaypoint.PhotoWaypoint.FilePath;
			}
			return result;
		}

		/// <summary>
		/// Each call adds event handlers and data bindings that HideProperties removes, so the two
		/// calls are expected to alternate.
		/// </summary>
		public void ShowProperties(WaypointTag_t aWptTag)
		{
			mWaypoint = aWptTag;
			bool canModifyData = Module1.GetUserDataEditor().CanModifyData();
			mNameText.ReadOnly = !canModifyData;
			mPosition.ReadOnly = !canModifyData;
			mDisplayMode.Enabled = canModifyData;
			Module1.GetSettingsEventsInstance().GeoSettingsChanged += HandleGeoSettingsChanged;
			mWaypoint.ThumbnailChanged += HandleThumbnailChanged;
			StartWorker();
			bool flag = true;
			string photoLink = GetPhotoLink();
			// The buttons are enabled only when the path names a file that exists.
			if (string.IsNullOrEmpty(photoLink) || !File.Exists(photoLink))
			{
				flag = false;
			}
			mViewImageButton.Enabled = flag;
			mRefreshThumbnailButton.Enabled = flag;
			mSaveAsButton.Enabled = flag;
			var displayMode = mWaypoint.DisplayMode;
			// Other modes have no item in the combo box, so the selection is cleared rather than
			// left on a stale mode.
			if (displayMode.Enum != gdb.DisplayMode_t.DM_PHOTO_WAYPOINT && displayMode.Enum != gdb.DisplayMode_t.DM_PHOTO_WAYPOINT_ALWAYS)
			{
				mDisplayMode.SelectedIndex = -1;
			}
			else
			{
				mDisplayMode.SelectedItem = mWaypoint.DisplayMode;
			}
			mWaypoint.DisplayModeChanged += HandleDisplayModeChanged;
			// Attached after the initial selection is set, so showing a waypoint does not write
			// its mode back to it.
			mDisplayMode.SelectedIndexChanged += HandleDisplayModeComboChanged;
			mNameBinding = new Binding("Text", mWaypoint, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
			mNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleWptNameParse;
			mNameText.DataBindings.Add(mNameBinding);
			// Position is written only on validation, and its Format and Parse handlers convert
			// between text and position.
			mPositionBinding = new Binding("Text", mWaypoint, "Position", true, DataSourceUpdateMode.OnValidation);
			mPositionBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
			mPositionBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
			mPosition.DataBindings.Add(mPositionBinding);
			mDateCreated.DataBindings.Add("Text", mWaypoint, "DateCreated", false, DataSourceUpdateMode.OnPropertyChanged);
		}

		/// <summary>
		/// Can be called when nothing is shown. Cancelling the load leaves mWaypoint null, so the
		/// completion handler discards any loaded image.
		/// </summary>
		public virtual void HideProperties()
		{
			if (mWaypoint != null)
			{
				mWaypoint.ThumbnailChanged -= HandleThumbnailChanged;
				mWaypoint.DisplayModeChanged -= HandleDisplayModeChanged;
				mWaypoint = null;
			}
			if (mImageLoadWorker.IsBusy)
			{
				mImageLoadWorker.CancelAsync();
			}
			mPictureBox.Image = null;
			mDisplayMode.SelectedIndexChanged -= HandleDisplayModeComboChanged;
			mNameText.DataBindings.Clear();
			mPosition.DataBindings.Clear();
			mDateCreated.DataBindings.Clear();
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= HandleGeoSettingsChanged;
		}

		protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
		{
			// Inside a text box the arrow keys keep moving the caret; elsewhere they step through
			// the selection and are consumed by returning true.
			if (!(ActiveControl is TextBox))
			{
				if (aKeyData == Keys.Left)
				{
					PreviousPicture();
					mBackButton.Focus();
					return true;
				}
				if (aKeyData == Keys.Right)
				{
					NextPicture();
					mNextButton.Focus();
					return true;
				}
			}
			return base.ProcessCmdKey(ref aMessage, aKeyData);
		}

		private void NextPicture()
		{
			Module1.GetSelection().SelectNext();
			Module1.GetUserDataEditor().PanToSelection();
		}

		private void PreviousPicture()
		{
			Module1.GetSelection().SelectPrevious();
			Module1.GetUserDataEditor().PanToSelection();
		}

		private void HandleNameKeyDown(object sender, KeyEventArgs e)
		{
			// ReadValue restores the text from the waypoint, discarding the typed edit, and
			// WriteValue writes that same value back.
			if (e.KeyCode == Keys.Escape && mNameBinding != null)
			{
				mNameBinding.ReadValue();
				mNameBinding.WriteValue();
			}
		}

		private void HandlePositionKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && mPositionBinding != null)
			{
				mPositionBinding.ReadValue();
				mPositionBinding.WriteValue();
			}
		}

		private void HandleGeoSettingsChanged()
		{
			if (mPositionBinding != null)
			{
				// Re-reading runs the Format handler again, so the shown position follows the new
				// settings.
				mPositionBinding.ReadValue();
			}
		}

		private void HandleThumbnailChanged(object sender, EventArgs e)
		{
			StartWorker();
		}

		private void HandlePictureBoxDoubleClick(object sender, EventArgs e)
		{
			ViewImage();
		}

		private void HandleViewImageClicked(object sender, EventArgs e)
		{
			ViewImage();
		}

		private void HandleRefreshThumbnailClicked(object sender, EventArgs e)
		{
			mWaypoint.RefreshThumbnail();
		}

		private void HandleDisplayModeChanged(object aSender, EventArgs aArgs)
		{
			if (mWaypoint != null)
			{
				// The combo handler is detached while the selection is set, so this update is not
				// written back to the waypoint.
				using (new Detach_t(mDisplayMode, "SelectedIndexChanged", new EventHandler(HandleDisplayModeComboChanged)))
				{
					var displayMode = mWaypoint.DisplayMode;
					if (displayMode.Enum != gdb.DisplayMode_t.DM_PHOTO_WAYPOINT && displayMode.Enum != gdb.DisplayMode_t.DM_PHOTO_WAYPOINT_ALWAYS)
					{
						mDisplayMode.SelectedIndex = -1;
					}
					else
					{
						mDisplayMode.SelectedItem = mWaypoint.DisplayMode;
					}
				}
			}
		}

		private void HandleDisplayModeComboChanged(object aSender, EventArgs aArgs)
		{
			// A cleared selection (-1) is never written to the waypoint.
			if (mWaypoint != null && (mDisplayMode.SelectedIndex != -1))
			{
				DisplayModeTag_t displayModeTag_t = mDisplayMode.SelectedItem as DisplayModeTag_t;
				if (displayModeTag_t != null)
				{
					// The waypoint's handler is detached so its change event does not reset the
					// combo box during the write.
					using (new Detach_t(mWaypoint, "DisplayModeChanged", new EventHandler(HandleDisplayModeChanged)))
					{
						mWaypoint.DisplayMode = displayModeTag_t;
					}
				}
			}
		}

		private void HandlePictureBoxPaint(object sender, PaintEventArgs aArgs)
		{
			if (!string.IsNullOrEmpty(mPictureBox.Text))
			{
				SizeF sizeF = aArgs.Graphics.MeasureString(mPictureBox.Text, Font);
				int height = mPictureBox.Height / 2;
				int width = mPictureBox.Width / 2;
				// Centres the text: in a 200x100 box, text measuring 60x14 is drawn at (100-30,
				// 50-7) = (70, 43).
				System.Drawing.Point point = new System.Drawing.Point(width - (int)(sizeF.Width * 0.5f), height - (int)(sizeF.Height * 0.5f));
				PointF point2 = point;
				aArgs.Graphics.DrawString(mPictureBox.Text, Font, SystemBrushes.Control, point2);
			}
		}

		/// <summary>
		/// Loads the photo in the background. While a load runs, the request is kept and the
		/// running load cancelled; its completion then starts the kept one.
		/// </summary>
		private void StartWorker()
		{
			if (mImageLoadWorker.IsBusy)
			{
				// Several requests during one load collapse into a single rerun, which reads the
				// waypoint current at that time.
				mHasPendingTask = true;
				mImageLoadWorker.CancelAsync();
				return;
			}
			mHasPendingTask = false;
			mPictureBox.Image = null;
			mPictureBox.Text = "Loading...";
			mPictureBox.Invalidate();
			// With no waypoint the path is empty, and the load ends with no image.
			mImageLoadWorker.RunWorkerAsync(mWaypoint != null ? GetPhotoLink() : string.Empty);
		}

		/// <summary>
		/// Runs on the worker: reads the file into a bitmap of its own, so the file is not held
		/// open; a missing file gives no image.
		/// </summary>
		private void HandleImageLoadStart(object sender, DoWorkEventArgs e)
		{
			string lPath = e.Argument as string;
			if (string.IsNullOrEmpty(lPath) || !File.Exists(lPath))
			{
				e.Result = null;
				return;
			}
			// An exception from FromFile reaches the completion handler as e.Error, and "No image"
			// is shown.
			using (Image lImage = Image.FromFile(lPath))
			{
				e.Result = new Bitmap(lImage);
			}
			// Cancellation is checked only after the load, so a cancelled bitmap is disposed here.
			if (mImageLoadWorker.CancellationPending)
			{
				((Image)e.Result).Dispose();
				e.Result = null;
				e.Cancel = true;
			}
		}

		private void HandleImageLoadComplete(object sender, RunWorkerCompletedEventArgs e)
		{
			// The result of this load is not shown; a new load starts for the current waypoint.
			if (mHasPendingTask)
			{
				StartWorker();
				return;
			}
			Image lImage = null;
			if (!e.Cancelled && e.Error == null)
			{
				lImage = e.Result as Image;
			}
			if (mWaypoint == null)
			{
				// The properties were hidden while the photo loaded.
				if (lImage != null)
				{
					lImage.Dispose();
				}
				lImage = null;
			}
			mPictureBox.Image = lImage;
			// "No image" appears only while a waypoint is shown; once it is hidden the box stays
			// blank.
			mPictureBox.Text = (lImage == null && mWaypoint != null) ? "No image" : string.Empty;
			mPictureBox.Invalidate();
		}

		/// <summary>
		/// Opens the photo file in the program the system has for it.
		/// </summary>
		private void ViewImage()
		{
			string lPath = GetPhotoLink();
			if (!string.IsNullOrEmpty(lPath) && File.Exists(lPath))
			{
				Module1.OpenLink(lPath);
			}
		}

		/// <summary>
		/// Copies the photo file to where the user chooses, under its own name by default.
		/// </summary>
		private void HandleSaveAsClicked(object sender, EventArgs e)
		{
			string lPath = GetPhotoLink();
			if (string.IsNullOrEmpty(lPath) || !File.Exists(lPath))
			{
				return;
			}
			using (SaveFileDialog lDialog = new SaveFileDialog())
			{
				string lExtension = Path.GetExtension(lPath);
				lDialog.FileName = Path.GetFileName(lPath);
				lDialog.DefaultExt = lExtension;
				// For "a.jpg" the extension is ".jpg" and the filter is "*.jpg|*.jpg".
				lDialog.Filter = "*" + lExtension + "|*" + lExtension;
				if (lDialog.ShowDialog(this) == DialogResult.OK)
				{
					// The overwrite flag lets the copy replace a file the user picked in the
					// dialog.
					File.Copy(lPath, lDialog.FileName, true);
				}
			}
		}

		/// <summary>
		/// Undoes ShowProperties, then frees the loader and the designer's components.
		/// </summary>
		private void DestroyComponents()
		{
			// Handlers are detached and the load cancelled before the worker is disposed.
			HideProperties();
			mImageLoadWorker.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void HandleBackButtonClicked(object sender, EventArgs e)
		{
			PreviousPicture();
		}

		private void HandleNextButtonClicked(object sender, EventArgs e)
		{
			NextPicture();
		}

		/// <summary>
		/// Lays out the tab from resources. The worker must support cancellation, because
		/// StartWorker and HideProperties call CancelAsync.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeotaggedPhotoPropertiesTab_t));
			this.mDisplayMode = new ComboBox();
			this.mDateCreated = new PropertiesTextBox_t();
			this.mPosition = new PropertiesTextBox_t();
			this.mNameText = new PropertiesTextBox_t();
			this.mViewImageButton = new Button();
			this.mSaveAsButton = new Button();
			this.mRefreshThumbnailButton = new Button();
			this.mPictureBox = new FocusablePictureBox_t();
			this.mFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.mNavigationPanel = new TableLayoutPanel();
			this.mNextButton = new Button();
			this.mBackButton = new Button();
			this.mToolTip = new ToolTip(this.components);
			this.mImageLoadWorker = new System.ComponentModel.BackgroundWorker();
			TableLayoutPanel theDisplayModePanel = new TableLayoutPanel();
			Label theDisplayModeLabel = new Label();
			TableLayoutPanel theDatePanel = new TableLayoutPanel();
			Label theDateCreatedLabel = new Label();
			TableLayoutPanel thePositionPanel = new TableLayoutPanel();
			Label thePositionLabel = new Label();
			TableLayoutPanel theNamePanel = new TableLayoutPanel();
			Label theNameLabel = new Label();
			TableLayoutPanel theOuterPanel = new TableLayoutPanel();
			theDisplayModePanel.SuspendLayout();
			theDatePanel.SuspendLayout();
			thePositionPanel.SuspendLayout();
			theNamePanel.SuspendLayout();
			theOuterPanel.SuspendLayout();
			((ISupportInitialize)this.mPictureBox).BeginInit();
			this.mFlowPanel.SuspendLayout();
			this.mNavigationPanel.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(theDisplayModePanel, "theDisplayModePanel");
			theDisplayModePanel.Controls.Add(this.mDisplayMode, 0, 0);
			theDisplayModePanel.Controls.Add(theDisplayModeLabel, 0, 0);
			theDisplayModePanel.Name = "theDisplayModePanel";
			resources.ApplyResources(this.mDisplayMode, "mDisplayMode");
			this.mDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.mDisplayMode.FormattingEnabled = true;
			this.mDisplayMode.Name = "mDisplayMode";
			this.mToolTip.SetToolTip(this.mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
			resources.ApplyResources(theDisplayModeLabel, "theDisplayModeLabel");
			theDisplayModeLabel.Name = "theDisplayModeLabel";
			resources.ApplyResources(theDatePanel, "theDatePanel");
			theDatePanel.Controls.Add(this.mDateCreated, 0, 0);
			theDatePanel.Controls.Add(theDateCreatedLabel, 0, 0);
			theDatePanel.Name = "theDatePanel";
			resources.ApplyResources(this.mDateCreated, "mDateCreated");
			this.mDateCreated.Name = "mDateCreated";
			this.mDateCreated.ReadOnly = true;
			resources.ApplyResources(theDateCreatedLabel, "theDateCreatedLabel");
			theDateCreatedLabel.Name = "theDateCreatedLabel";
			resources.ApplyResources(thePositionPanel, "thePositionPanel");
			thePositionPanel.Controls.Add(this.mPosition, 0, 0);
			thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
			thePositionPanel.Name = "thePositionPanel";
			resources.ApplyResources(this.mPosition, "mPosition");
			this.mPosition.Name = "mPosition";
			this.mPosition.KeyDown += this.HandlePositionKeyDown;
			resources.ApplyResources(thePositionLabel, "thePositionLabel");
			thePositionLabel.Name = "thePositionLabel";
			resources.ApplyResources(theNamePanel, "theNamePanel");
			theNamePanel.Controls.Add(theNameLabel, 0, 0);
			theNamePanel.Controls.Add(this.mNameText, 1, 0);
			theNamePanel.Name = "theNamePanel";
			resources.ApplyResources(theNameLabel, "theNameLabel");
			theNameLabel.Name = "theNameLabel";
			resources.ApplyResources(this.mNameText, "mNameText");
			this.mNameText.Name = "mNameText";
			this.mNameText.KeyDown += this.HandleNameKeyDown;
			resources.ApplyResources(theOuterPanel, "theOuterPanel");
			theOuterPanel.Controls.Add(this.mViewImageButton, 4, 3);
			theOuterPanel.Controls.Add(this.mSaveAsButton, 2, 3);
			theOuterPanel.Controls.Add(this.mRefreshThumbnailButton, 1, 3);
			theOuterPanel.Controls.Add(this.mPictureBox, 0, 1);
			theOuterPanel.Controls.Add(this.mFlowPanel, 0, 0);
			theOuterPanel.Controls.Add(this.mNavigationPanel, 3, 3);
			theOuterPanel.Name = "theOuterPanel";
			resources.ApplyResources(this.mViewImageButton, "mViewImageButton");
			this.mViewImageButton.Name = "mViewImageButton";
			this.mViewImageButton.UseVisualStyleBackColor = true;
			this.mViewImageButton.Click += this.HandleViewImageClicked;
			resources.ApplyResources(this.mSaveAsButton, "mSaveAsButton");
			this.mSaveAsButton.Name = "mSaveAsButton";
			this.mSaveAsButton.UseVisualStyleBackColor = true;
			this.mSaveAsButton.Click += this.HandleSaveAsClicked;
			resources.ApplyResources(this.mRefreshThumbnailButton, "mRefreshThumbnailButton");
			this.mRefreshThumbnailButton.Name = "mRefreshThumbnailButton";
			this.mRefreshThumbnailButton.UseVisualStyleBackColor = true;
			this.mRefreshThumbnailButton.Click += this.HandleRefreshThumbnailClicked;
			resources.ApplyResources(this.mPictureBox, "mPictureBox");
			this.mPictureBox.BackColor = SystemColors.ControlDarkDark;
			this.mPictureBox.BorderStyle = BorderStyle.FixedSingle;
			theOuterPanel.SetColumnSpan(this.mPictureBox, 5);
			this.mPictureBox.Cursor = Cursors.Hand;
			this.mPictureBox.Name = "mPictureBox";
			this.mPictureBox.TabStop = false;
			this.mToolTip.SetToolTip(this.mPictureBox, resources.GetString("mPictureBox.ToolTip"));
			this.mPictureBox.DoubleClick += this.HandlePictureBoxDoubleClick;
			resources.ApplyResources(this.mFlowPanel, "mFlowPanel");
			theOuterPanel.SetColumnSpan(this.mFlowPanel, 5);
			this.mFlowPanel.Controls.Add(theNamePanel);
			this.mFlowPanel.Controls.Add(thePositionPanel);
			this.mFlowPanel.Controls.Add(theDatePanel);
			this.mFlowPanel.Controls.Add(theDisplayModePanel);
			this.mFlowPanel.Name = "mFlowPanel";
			resources.ApplyResources(this.mNavigationPanel, "mNavigationPanel");
			this.mNavigationPanel.Controls.Add(this.mNextButton, 2, 0);
			this.mNavigationPanel.Controls.Add(this.mBackButton, 0, 0);
			this.mNavigationPanel.Name = "mNavigationPanel";
			resources.ApplyResources(this.mNextButton, "mNextButton");
			this.mNextButton.Name = "mNextButton";
			this.mNextButton.UseVisualStyleBackColor = true;
			this.mNextButton.Click += this.HandleNextButtonClicked;
			resources.ApplyResources(this.mBackButton, "mBackButton");
			this.mBackButton.Name = "mBackButton";
			this.mBackButton.UseVisualStyleBackColor = true;
			this.mBackButton.Click += this.HandleBackButtonClicked;
			this.mImageLoadWorker.WorkerSupportsCancellation = true;
			this.mImageLoadWorker.DoWork += this.HandleImageLoadStart;
			this.mImageLoadWorker.RunWorkerCompleted += this.HandleImageLoadComplete;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(theOuterPanel);
			base.Name = "GeotaggedPhotoPropertiesTab_t";
			theDisplayModePanel.ResumeLayout(false);
			theDatePanel.ResumeLayout(false);
			theDatePanel.PerformLayout();
			thePositionPanel.ResumeLayout(false);
			thePositionPanel.PerformLayout();
			theNamePanel.ResumeLayout(false);
			theNamePanel.PerformLayout();
			theOuterPanel.ResumeLayout(false);
			theOuterPanel.PerformLayout();
			((ISupportInitialize)this.mPictureBox).EndInit();
			this.mFlowPanel.ResumeLayout(false);
			this.mNavigationPanel.ResumeLayout(false);
			this.mNavigationPanel.PerformLayout();
			base.ResumeLayout(false);
		}

		private System.Windows.Forms.FlowLayoutPanel mFlowPanel;

		private IContainer components;

		/// <summary>
		/// Null while no properties are shown; the handlers and the load completion check for this.
		/// </summary>
		private WaypointTag_t mWaypoint;

		private TableLayoutPanel mNavigationPanel;

		private PropertiesTextBox_t mNameText;

		private PropertiesTextBox_t mPosition;

		private PropertiesTextBox_t mDateCreated;

		private ComboBox mDisplayMode;

		private ToolTip mToolTip;

		private Binding mNameBinding;

		private FocusablePictureBox_t mPictureBox;

		private Binding mPositionBinding;

		private ContextMenuStrip mPictureBoxContextMenuStrip;

		private BackgroundWorker mImageLoadWorker;

		private Button mViewImageButton;

		private Button mRefreshThumbnailButton;

		private Button mSaveAsButton;

		private Button mBackButton;

		private Button mNextButton;

		/// <summary>
		/// Set when a load is requested while another is running; the completion handler then
		/// starts the new load.
		/// </summary>
		private bool mHasPendingTask;
	}
}
