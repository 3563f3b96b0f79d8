/*
 * Shows one overlay in a properties tab: an editable name bound to the overlay, a list with one
 * row per ground overlay image, download buttons, status labels and a draw-order panel.
 * ShowProperties fills the list, records each row in mItemMaps under its ground overlay id and
 * subscribes to the overlay's progress, download and draw-order events. HideProperties undoes
 * these steps. Progress events refresh the bar and the one matching row, while download-state and
 * draw-order events refresh every row through RefreshList and UpdateItem. Button clicks pass on to
 * the user data editor and disable their buttons until the next state change.
 */
namespace bc
{
	using NativeInterop;
	using gdb;
	using Standard;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.ExceptionServices;
	using System.Windows.Forms;

	internal partial class OverlayPropertiesTab_t : UserControl, PropertiesControlIntf_t
	{
		private IContainer components;
		/// <summary>
		/// The overlay being shown, or null when none is; HideProperties tests it before
		/// unsubscribing.
		/// </summary>
		private KmlOverlayTag_t mOverlay;
		private PictureBox mSymbol;
		private PropertiesTextBox_t mName;
		private ListView mListView;
		private ColumnHeader mDrawOrderColumn;
		private ColumnHeader mSizeColumn;
		private ColumnHeader mFormatColumn;
		private ColumnHeader mDimensionsColumn;
		private ColumnHeader mImageUrlColumn;
		private ColumnHeader mResolutionColumn;
		private TableLayoutPanel mControlsLayout;
		private Label mStatus;
		private ProgressBar mProgressBar;
		private Button mCancelBtn;
		private Button mDownloadBtn;
		private Button mRedownloadBtn;
		private Button mRedownloadFailedBtn;
		private ToolTip mToolTip;
		private ImageList mControlImages;
		private ImageList mListViewImages;
		private Label mImageTotalSize;
		private DrawOrderControl_t mDrawOrderControl;
		/// <summary>
		/// Rows keyed by the managed string of each ground overlay id, so a progress event naming
		/// one id updates just that row; RefreshList walks these values rather than the list view's
		/// items.
		/// </summary>
		private Dictionary<string, ListViewItem> mItemMaps;

		/// <summary>
		/// Shows the overlay's name for editing, one row for each of its images, its download
		/// state and its draw order, and follows its progress until HideProperties.
		/// </summary>
		public virtual unsafe void ShowProperties(KmlOverlayTag_t aOverlay)
		{
			this.mOverlay = aOverlay;
			// OnValidation writes the text back to the overlay's Name only when the box validates,
			// after the Parse handler has converted it.
			Binding vNameBinding = new Binding("Text", this.mOverlay, "Name", true, DataSourceUpdateMode.OnValidation);
			vNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse;
			this.mName.DataBindings.Add(vNameBinding);
			Module1.GetDelayedBinding().Register(this.mName);
			long vTotalSize = 0;
			this.mListView.BeginUpdate();
			try
			{
				// Rows are appended, not replaced, so the list and map must be cleared by
				// HideProperties before another overlay is shown.
				foreach (GroundOverlayTag_t vTag in Module1.GetGroundOverlays(this.mOverlay))
				{
					// An image whose size is not known yet (UInt32.MaxValue) adds nothing.
					if (vTag.FileSize != UInt32.MaxValue)
					{
						vTotalSize += vTag.FileSize;
					}
					ListViewItem vItem = new ListViewItem(vTag.ImageUrl);
					// One cell for each column after the url, as UpdateItem fills them.
					for (int i = 1; i < this.mListView.Columns.Count; i++)
					{
						vItem.SubItems.Add(string.Empty);
					}
					// Cells are addressed by the column's DisplayIndex, which follows the AddRange
					// order in InitializeComponent: url 0, draw order 1, size 2, format 3,
					// dimensions 4, resolution 5. Format is set once here; UpdateItem fills the
					// cells that change.
					vItem.SubItems[this.mFormatColumn.DisplayIndex].Text = vTag.Format;
					vItem.Tag = vTag;
					// A second image with the same id replaces the earlier row in the map, though
					// both rows stay in the list.
					this.mItemMaps[Module1.ToManagedString((NativeOverlayId*) vTag.GroundOverlayId)] = vItem;
					this.UpdateItem(vItem);
					this.mListView.Items.Add(vItem);
				}
			}
			finally
			{
				this.mListView.EndUpdate();
			}
			this.mStatus.Text = this.mOverlay.DownloadDateString;
			// Adding 1023 before dividing rounds up to whole kilobytes: 1500 bytes gives 2523 /
			// 1024 = 2 KB, and 0 bytes gives 0 KB.
			this.mImageTotalSize.Text = string.Format("{0} images, {1:N0} KB", this.mOverlay.ImageCount, (vTotalSize + 1023) / 1024);
			this.mOverlay.ProgressChanged += new KmlOverlayTag_t.ProgressHandler_t(this.HandleProgressChanged);
			this.mOverlay.DownloadChanged += new EventHandler(this.HandleDownloadStateChanged);
			this.mOverlay.DrawOrderChanged += new EventHandler(this.HandleDrawOrderChanged);
			this.mDrawOrderControl.ShowDrawOrder(this.mOverlay);
			// Called directly once so buttons, progress bar and labels match the overlay's current
			// state before any event arrives.
			this.HandleDownloadStateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Also runs with no overlay shown, as it does from ReleaseResources; removal uses new
		/// delegates, which compare equal to the ones added.
		/// </summary>
		public virtual unsafe void HideProperties()
		{
			Module1.GetDelayedBinding().Unregister(this.mName);
			this.mItemMaps.Clear();
			this.mListView.Items.Clear();
			if (this.mOverlay != null)
			{
				this.mOverlay.ProgressChanged -= new KmlOverlayTag_t.ProgressHandler_t(this.HandleProgressChanged);
				this.mOverlay.DownloadChanged -= new EventHandler(this.HandleDownloadStateChanged);
				this.mOverlay.DrawOrderChanged -= new EventHandler(this.HandleDrawOrderChanged);
				this.mOverlay = null;
			}
			this.mName.DataBindings.Clear();
			this.mDrawOrderControl.HideDrawOrder();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OverlayPropertiesTab_t));
			this.mName = new PropertiesTextBox_t();
			this.mSymbol = new PictureBox();
			this.mListView = new ListView();
			this.mImageUrlColumn = new ColumnHeader();
			this.mDrawOrderColumn = new ColumnHeader();
			this.mSizeColumn = new ColumnHeader();
			this.mFormatColumn = new ColumnHeader();
			this.mDimensionsColumn = new ColumnHeader();
			this.mResolutionColumn = new ColumnHeader();
			this.mListViewImages = new ImageList(this.components);
			this.mControlsLayout = new TableLayoutPanel();
			this.mCancelBtn = new Button();
			this.mControlImages = new ImageList(this.components);
			this.mDownloadBtn = new Button();
			this.mProgressBar = new ProgressBar();
			this.mRedownloadFailedBtn = new Button();
			this.mRedownloadBtn = new Button();
			this.mStatus = new Label();
			this.mImageTotalSize = new Label();
			this.mToolTip = new ToolTip(this.components);
			this.mDrawOrderControl = new DrawOrderControl_t();
			TableLayoutPanel theTableLayout = new TableLayoutPanel();
			TableLayoutPanel theBottomLayout = new TableLayoutPanel();
			TableLayoutPanel theNameLayout = new TableLayoutPanel();
			Splitter theDrawOrderSplitter = new Splitter();
			theTableLayout.SuspendLayout();
			theNameLayout.SuspendLayout();
			((ISupportInitialize) this.mSymbol).BeginInit();
			theBottomLayout.SuspendLayout();
			this.mControlsLayout.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(theTableLayout, "theTableLayout");
			theTableLayout.Controls.Add(theNameLayout, 0, 0);
			theTableLayout.Controls.Add(this.mListView, 0, 1);
			theTableLayout.Controls.Add(theBottomLayout, 0, 2);
			theTableLayout.Controls.Add(theDrawOrderSplitter, 1, 0);
			theTableLayout.Controls.Add(this.mDrawOrderControl, 2, 0);
			theTableLayout.Name = "theTableLayout";
			resources.ApplyResources(theNameLayout, "theNameLayout");
			theNameLayout.Controls.Add(this.mName, 1, 0);
			theNameLayout.Controls.Add(this.mSymbol, 0, 0);
			theNameLayout.Name = "theNameLayout";
			resources.ApplyResources(this.mName, "mName");
			Size size = new Size(4, 0x16);
			this.mName.MinimumSize = size;
			this.mName.Name = "mName";
			resources.ApplyResources(this.mSymbol, "mSymbol");
			this.mSymbol.Name = "mSymbol";
			this.mSymbol.TabStop = false;
			this.mListView.Columns.AddRange(new ColumnHeader[] { this.mImageUrlColumn, this.mDrawOrderColumn, this.mSizeColumn, this.mFormatColumn, this.mDimensionsColumn, this.mResolutionColumn });
			resources.ApplyResources(this.mListView, "mListView");
			this.mListView.FullRowSelect = true;
			this.mListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.mListView.MultiSelect = false;
			this.mListView.Name = "mListView";
			this.mListView.SmallImageList = this.mListViewImages;
			this.mListView.UseCompatibleStateImageBehavior = false;
			this.mListView.View = View.Details;
			resources.ApplyResources(this.mImageUrlColumn, "mImageUrlColumn");
			resources.ApplyResources(this.mDrawOrderColumn, "mDrawOrderColumn");
			resources.ApplyResources(this.mSizeColumn, "mSizeColumn");
			resources.ApplyResources(this.mFormatColumn, "mFormatColumn");
			resources.ApplyResources(this.mDimensionsColumn, "mDimensionsColumn");
			resources.ApplyResources(this.mResolutionColumn, "mResolutionColumn");
			this.mListViewImages.ImageStream = (ImageListStreamer) resources.GetObject("mListViewImages.ImageStream");
			this.mListViewImages.TransparentColor = Color.Transparent;
			this.mListViewImages.Images.SetKeyName(0, "overlay.png");
			this.mListViewImages.Images.SetKeyName(1, "downloading.png");
			this.mListViewImages.Images.SetKeyName(2, "download failed.png");
			this.mListViewImages.Images.SetKeyName(3, "download paused.png");
			resources.ApplyResources(theBottomLayout, "theBottomLayout");
			theBottomLayout.Controls.Add(this.mControlsLayout, 2, 0);
			theBottomLayout.Controls.Add(this.mStatus, 0, 0);
			theBottomLayout.Controls.Add(this.mImageTotalSize, 1, 0);
			theBottomLayout.Name = "theBottomLayout";
			resources.ApplyResources(this.mControlsLayout, "mControlsLayout");
			this.mControlsLayout.Controls.Add(this.mCancelBtn, 3, 0);
			this.mControlsLayout.Controls.Add(this.mDownloadBtn, 2, 0);
			this.mControlsLayout.Controls.Add(this.mProgressBar, 1, 0);
			this.mControlsLayout.Controls.Add(this.mRedownloadFailedBtn, 4, 0);
			this.mControlsLayout.Controls.Add(this.mRedownloadBtn, 5, 0);
			this.mControlsLayout.Name = "mControlsLayout";
			resources.ApplyResources(this.mCancelBtn, "mCancelBtn");
			this.mCancelBtn.ImageList = this.mControlImages;
			this.mCancelBtn.Name = "mCancelBtn";
			this.mToolTip.SetToolTip(this.mCancelBtn, resources.GetString("mCancelBtn.ToolTip"));
			this.mCancelBtn.UseVisualStyleBackColor = true;
			this.mCancelBtn.Click += new EventHandler(this.HandleCancelClick);
			this.mControlImages.ImageStream = (ImageListStreamer) resources.GetObject("mControlImages.ImageStream");
			this.mControlImages.TransparentColor = Color.Transparent;
			this.mControlImages.Images.SetKeyName(0, "Download_19.png");
			this.mControlImages.Images.SetKeyName(1, "Refresh_19.png");
			this.mControlImages.Images.SetKeyName(2, "Pause_19.png");
			this.mControlImages.Images.SetKeyName(3, "RedownloadFailed_19.png");
			resources.ApplyResources(this.mDownloadBtn, "mDownloadBtn");
			this.mDownloadBtn.ImageList = this.mControlImages;
			this.mDownloadBtn.Name = "mDownloadBtn";
			this.mToolTip.SetToolTip(this.mDownloadBtn, resources.GetString("mDownloadBtn.ToolTip"));
			this.mDownloadBtn.UseVisualStyleBackColor = true;
			this.mDownloadBtn.Click += new EventHandler(this.HandleDownloadClick);
			resources.ApplyResources(this.mProgressBar, "mProgressBar");
			this.mProgressBar.Name = "mProgressBar";
			resources.ApplyResources(this.mRedownloadFailedBtn, "mRedownloadFailedBtn");
			this.mRedownloadFailedBtn.ImageList = this.mControlImages;
			this.mRedownloadFailedBtn.Name = "mRedownloadFailedBtn";
			this.mToolTip.SetToolTip(this.mRedownloadFailedBtn, resources.GetString("mRedownloadFailedBtn.ToolTip"));
			this.mRedownloadFailedBtn.UseVisualStyleBackColor = true;
			this.mRedownloadFailedBtn.Click += new EventHandler(this.HandleDownloadFailedClick);
			resources.ApplyResources(this.mRedownloadBtn, "mRedownloadBtn");
			this.mRedownloadBtn.ImageList = this.mControlImages;
			this.mRedownloadBtn.Name = "mRedownloadBtn";
			this.mToolTip.SetToolTip(this.mRedownloadBtn, resources.GetString("mRedownloadBtn.ToolTip"));
			this.mRedownloadBtn.UseVisualStyleBackColor = true;
			this.mRedownloadBtn.Click += new EventHandler(this.HandleRedownloadClick);
			resources.ApplyResources(this.mStatus, "mStatus");
			this.mStatus.Name = "mStatus";
			resources.ApplyResources(this.mImageTotalSize, "mImageTotalSize");
			this.mImageTotalSize.Name = "mImageTotalSize";
			resources.ApplyResources(theDrawOrderSplitter, "theDrawOrderSplitter");
			theDrawOrderSplitter.Name = "theDrawOrderSplitter";
			theTableLayout.SetRowSpan(theDrawOrderSplitter, 3);
			theDrawOrderSplitter.TabStop = false;
			resources.ApplyResources(this.mDrawOrderControl, "mDrawOrderControl");
			this.mDrawOrderControl.Name = "mDrawOrderControl";
			theTableLayout.SetRowSpan(this.mDrawOrderControl, 3);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(theTableLayout);
			base.Name = "OverlayPropertiesTab_t";
			theTableLayout.ResumeLayout(false);
			theTableLayout.PerformLayout();
			theNameLayout.ResumeLayout(false);
			theNameLayout.PerformLayout();
			((ISupportInitialize) this.mSymbol).EndInit();
			theBottomLayout.ResumeLayout(false);
			theBottomLayout.PerformLayout();
			this.mControlsLayout.ResumeLayout(false);
			this.mControlsLayout.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Each cell and the icon are written only when the new value differs, so an event that
		/// changes nothing about an image leaves its row untouched.
		/// </summary>
		private void UpdateItem(ListViewItem aItem)
		{
			GroundOverlayTag_t tag = (GroundOverlayTag_t) aItem.Tag;
			string fileSizeString = tag.FileSizeString;
			if (aItem.SubItems[this.mSizeColumn.DisplayIndex].Text != fileSizeString)
			{
				aItem.SubItems[this.mSizeColumn.DisplayIndex].Text = fileSizeString;
			}
			string dimensions = tag.Dimensions;
			if (aItem.SubItems[this.mDimensionsColumn.DisplayIndex].Text != dimensions)
			{
				aItem.SubItems[this.mDimensionsColumn.DisplayIndex].Text = dimensions;
			}
			string resolutionString = tag.ResolutionString;
			if (aItem.SubItems[this.mResolutionColumn.DisplayIndex].Text != resolutionString)
			{
				aItem.SubItems[this.mResolutionColumn.DisplayIndex].Text = resolutionString;
			}
			string drawOrder = tag.DrawOrder;
			if (aItem.SubItems[this.mDrawOrderColumn.DisplayIndex].Text != drawOrder)
			{
				aItem.SubItems[this.mDrawOrderColumn.DisplayIndex].Text = drawOrder;
			}
			int imageIndex = this.GetImageIndex(tag);
			if (aItem.ImageIndex != imageIndex)
			{
				aItem.ImageIndex = imageIndex;
			}
		}

		/// <summary>
		/// A valid image gets the overlay icon; otherwise Downloading or Checking gives the
		/// downloading icon, Paused the paused icon, and any other state the failed icon.
		/// </summary>
		private unsafe int GetImageIndex(GroundOverlayTag_t aTag) =>
			!aTag.HasValidImage
				? ((aTag.DownloadState == KmlGroundOverlay_t.DownloadState_t.Downloading) || (aTag.DownloadState == KmlGroundOverlay_t.DownloadState_t.Checking)
						? this.mListViewImages.Images.IndexOfKey("downloading.png")
						: ((aTag.DownloadState == KmlGroundOverlay_t.DownloadState_t.Paused) 
							? this.mListViewImages.Images.IndexOfKey("download paused.png") 
							: this.mListViewImages.Images.IndexOfKey("download failed.png")))
				: this.mListViewImages.Images.IndexOfKey("overlay.png");

		/// <summary>
		/// The bar shows the whole overlay's progress; only the row whose id matches is refreshed,
		/// and ids not in mItemMaps are ignored.
		/// </summary>
		private unsafe void HandleProgressChanged(KmlGroundOverlayId_t* aGroundOverlayId)
		{
			this.mProgressBar.Value = this.mOverlay.Progress;
			string key = Module1.ToManagedString((NativeOverlayId*) aGroundOverlayId);
			if (this.mItemMaps.ContainsKey(key))
			{
				this.UpdateItem(this.mItemMaps[key]);
			}
		}

		private void HandleDownloadStateChanged(object sender, EventArgs e)
		{
			this.mControlsLayout.SuspendLayout();
			// Renaming is checked again on every state change.
			this.mName.ReadOnly = !Module1.GetUserDataEditor().RenameEnabled();
			// Download controls appear only when the overlay has something to download and the
			// selected display group lies under the overlay root group.
			if (this.mOverlay.HasDownloadableContent && Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetOverlayRoot().Group))
			{
				this.mControlsLayout.Visible = true;
				this.mRedownloadFailedBtn.Enabled = Module1.GetUserDataEditor().DownloadFailedItemsEnabled();
				this.mRedownloadBtn.Enabled = Module1.GetUserDataEditor().DownloadAgainEnabled();
				this.mCancelBtn.Enabled = Module1.GetUserDataEditor().CancelDownloadEnabled();
				this.mDownloadBtn.Enabled = Module1.GetUserDataEditor().ResumeDownloadEnabled();
				// Each button is visible only while enabled, so only the actions the editor allows
				// appear.
				this.mRedownloadFailedBtn.Visible = this.mRedownloadFailedBtn.Enabled;
				this.mRedownloadBtn.Visible = this.mRedownloadBtn.Enabled;
				this.mCancelBtn.Visible = this.mCancelBtn.Enabled;
				this.mDownloadBtn.Visible = this.mDownloadBtn.Enabled;
				// While a download runs the progress bar takes the place of the status and
				// total-size labels; otherwise the labels return and the bar is hidden.
				if (this.mOverlay.IsDownloadStarted())
				{
					this.mStatus.Visible = false;
					this.mImageTotalSize.Visible = false;
					this.mProgressBar.Value = this.mOverlay.Progress;
					this.mProgressBar.Visible = true;
				}
				else
				{
					this.mProgressBar.Value = 100;
					this.mProgressBar.Visible = false;
					this.mStatus.Visible = true;
					this.mImageTotalSize.Visible = true;
				}
				// Every row is refreshed because each image's icon depends on its own download
				// state.
				this.RefreshList();
			}
			else
			{
				// The layout is shown again by a later state change once content is downloadable.
				this.mControlsLayout.Visible = false;
			}
			this.mControlsLayout.ResumeLayout(false);
			this.mControlsLayout.PerformLayout();
		}

		private void HandleDownloadClick(object sender, EventArgs e)
		{
			// Disabled at once; HandleDownloadStateChanged sets them again from the editor.
			this.mRedownloadBtn.Enabled = false;
			this.mDownloadBtn.Enabled = false;
			Module1.GetUserDataEditor().ResumeSelectedDownloads();
		}

		private void HandleCancelClick(object sender, EventArgs e)
		{
			this.mCancelBtn.Enabled = false;
			Module1.GetUserDataEditor().CancelDownloads();
		}

		private void HandleRedownloadClick(object sender, EventArgs e)
		{
			this.mRedownloadBtn.Enabled = false;
			this.mRedownloadFailedBtn.Enabled = false;
			Module1.GetUserDataEditor().DownloadOverlayAgain();
			// Rows are refreshed right after the request rather than at the next event.
			this.RefreshList();
		}

		private void HandleDownloadFailedClick(object sender, EventArgs e)
		{
			this.mRedownloadBtn.Enabled = false;
			this.mRedownloadFailedBtn.Enabled = false;
			Module1.GetUserDataEditor().DownloadIncompleteItems();
			this.RefreshList();
		}

		private void HandleDrawOrderChanged(object sender, EventArgs e)
		{
			// Draw order is a column in every row, so all rows are refreshed.
			this.RefreshList();
		}

		/// <summary>
		/// Every listed ground overlay shows its current size, dimensions, resolution, draw order
		/// and state.
		/// </summary>
		private void RefreshList()
		{
			this.mListView.BeginUpdate();
			try
			{
				foreach (ListViewItem vItem in this.mItemMaps.Values)
				{
					this.UpdateItem(vItem);
				}
			}
			finally
			{
				this.mListView.EndUpdate();
			}
		}

		/// <summary>
		/// The tab leaves the overlay it shows before it goes.
		/// </summary>
		private void ReleaseResources()
		{
			// Leaving the shown overlay first removes this tab's handlers from it before the image
			// lists and tooltip held in components are disposed.
			this.HideProperties();
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose(bool A_0)
		{
			// Only the disposing path runs ReleaseResources, and base.Dispose(true) runs in
			// finally even if ReleaseResources throws.
			if (A_0)
			{
				try
				{
					this.ReleaseResources();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

	}
}
