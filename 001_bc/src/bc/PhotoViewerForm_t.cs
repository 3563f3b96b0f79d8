/*
 * Shows one photo or a list of photos in a resizable form, with left and right buttons and a
 * "current / total" label for moving between pages. Pages are numbered from 1, and page N shows
 * list entry N-1. Setting CurrentPage updates both the label and the picture, while setting
 * TotalPages updates only the label. On load, the form applies the starting page and sizes its
 * client area to fit the photo plus the layout margins and the paging strip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.ExceptionServices;

namespace bc
{
    /// <summary>
    /// Photo Viewer Form
    /// </summary>
    internal class PhotoViewerForm_t : BaseAppForm_t
    {
        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the PhotoViewerForm_t class.
        /// </summary>
        /// <param name="aPhotos">the array of pictures to be displayed on a single form</param>
        /// <param name="aOwner">the parent form</param>
        /// <param name="aIndex">the index of the current page</param>
        /// <param name="aName">the caption</param>
        public PhotoViewerForm_t(Form aOwner, String aName, List<Image> aPhotos, Int32 aIndex) : base (aOwner)
        {
            // aIndex is a 1-based page number; it is only stored here and shown in OnLoad through
            // the CurrentPage setter.
            mCurrentPage = (UInt32)aIndex;
            mTotalPages = 1;
            mPhotoList = aPhotos;

            Boolean lOk = false;
            try
            {
                InitializeComponent();

                FormBorderStyle = FormBorderStyle.Sizable;
                Text = aName;

                // The TotalPages setter updates the label now, but the photo is not shown until
                // OnLoad.
                TotalPages = (UInt32)mPhotoList.Count;
                lOk = true;
            }
            finally
            {
                // If construction throws, the partly built form is released through the base
                // class, and the exception still propagates because finally does not catch it.
                if (!lOk)
                {
                    base.Dispose(true);
                }
            }

        }

        /// <summary>
        /// Initializes a new instance of the PhotoViewerForm_t class.
        /// </summary>
        /// <param name="aPhoto">the picture to display</param>
        /// <param name="aOwner">the parent form</param>
        /// <param name="aName">the caption</param>
        public PhotoViewerForm_t(Form aOwner, String aName, Image aPhoto) : base (aOwner)
        {
            // A single photo is page 1 of 1, so UpdatePageLabel hides the navigation controls.
            mCurrentPage = 1;
            mTotalPages = 1;
            mPhotoList = new List<Image>();

            Boolean lOk = false;
            try
            {
                InitializeComponent();

                FormBorderStyle = FormBorderStyle.Sizable;
                Text = aName;

                mPhotoList.Add(aPhoto);
                TotalPages = 1;
                lOk = true;
            }
            finally
            {
                if (!lOk)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    // Disposing the container also disposes the tooltip, which was created inside
                    // it.
                    if (components != null)
                    {
                        components.Dispose();
                        components = null;
                    }
                }
                finally
                {
                    // In finally so the base form is disposed even if releasing components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Event raised as the window is being loaded
        /// </summary>
        /// <param name="e">Generics Argument</param>
        protected override void OnLoad(EventArgs e)
        {
            // Assigning the stored value through the setter shows the starting photo and updates
            // the label.
            CurrentPage = mCurrentPage;

            // Margin.Horizontal is left plus right margin; for example, 3 px margins and a 640 px
            // photo give a width of 646.
            Int32 lWidth = mMainLayout.Margin.Horizontal + mPhoto.Image.Width;

            // Vertical margin is counted twice; for example, 3 px margins, a 30 px paging strip
            // and a 480 px photo give 12 + 30 + 480 = 522.
            Int32 lHeight = mMainLayout.Margin.Vertical * 2 + mPagingLayout.Height + mPhoto.Image.Height;

            // Sized before base.OnLoad so Load handlers see the final size.
            SetClientSizeCore(lWidth, lHeight);

            base.OnLoad(e);
        }

        /// <summary>
        /// The currentpage we are viewing
        /// </summary>
        protected UInt32 CurrentPage
        {
            get { return mCurrentPage; }
            set // Setter
            {
                mCurrentPage = value;
 
                UpdatePageLabel();
                UpdatePhoto();
            }
        }

        /// <summary>
        /// total number of pages
        /// </summary>
        protected UInt32 TotalPages
        {
            get { return mTotalPages; }
            set // Setter
            {
                mTotalPages = value;

                UpdatePageLabel();
            }
        }

        /// <summary>
        /// Updates the page position label
        /// </summary>
        private void UpdatePageLabel()
        {
            // With zero or one page, the label and both buttons are hidden.
            if (TotalPages <= 1)
            {
                mPageLabel.Visible = false;
                mPageLeft.Visible = false;
                mPageRight.Visible = false;
            }
            else
            {
                StringBuilder lSb = new StringBuilder();
                // Builds text such as "2 / 5".
                lSb.Append(CurrentPage).Append(" / ").Append(TotalPages);

                mPageLabel.Text = lSb.ToString();
                mPageLabel.Visible = true;
                mPageLeft.Visible = true;
                mPageRight.Visible = true;

                // The last page disables Right and the first disables Left; with more than one
                // page these cases never overlap. For example, page 3 of 5 enables both.
                if (CurrentPage == TotalPages)
                {
                    mPageLeft.Enabled = true;
                    mPageRight.Enabled = false;
                }
                else if (CurrentPage == 1)
                {
                    mPageLeft.Enabled = false;
                    mPageRight.Enabled = true;
                }
                else
                {
                    mPageLeft.Enabled = true;
                    mPageRight.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Displays the photo of the current page
        /// </summary>
        private void UpdatePhoto()
        {
            // CurrentPage must be from 1 to the list count; page 1 reads entry 0, and page 0 gives
            // index -1, which the List indexer rejects.
            mPhoto.Image = mPhotoList[(Int32)CurrentPage - 1];
        }

        #region Component Designer

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PhotoViewerForm_t));
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mPhoto = new System.Windows.Forms.PictureBox();
            this.mPagingLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mPageLeft = new System.Windows.Forms.Button();
            this.mPageLabel = new System.Windows.Forms.Label();
            this.mPageRight = new System.Windows.Forms.Button();
            this.components = new System.ComponentModel.Container();
            this.mToolTip = new System.Windows.Forms.ToolTip(components);
            ToolStripContainer theToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            StatusStrip theStatusStrip = new System.Windows.Forms.StatusStrip();
            theToolStripContainer.BottomToolStripPanel.SuspendLayout();
            theToolStripContainer.ContentPanel.SuspendLayout();
            theToolStripContainer.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPhoto)).BeginInit();
            this.mPagingLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theToolStripContainer.BottomToolStripPanel
            // 
            theToolStripContainer.BottomToolStripPanel.Controls.Add(theStatusStrip);
            // 
            // theToolStripContainer.ContentPanel
            // 
            theToolStripContainer.ContentPanel.Controls.Add(this.mMainLayout);
            resources.ApplyResources(theToolStripContainer.ContentPanel, "theToolStripContainer.ContentPanel");
            resources.ApplyResources(theToolStripContainer, "theToolStripContainer");
            theToolStripContainer.LeftToolStripPanelVisible = false;
            theToolStripContainer.Name = "theToolStripContainer";
            theToolStripContainer.RightToolStripPanelVisible = false;
            theToolStripContainer.TopToolStripPanelVisible = false;
            // 
            // theStatusStrip
            // 
            resources.ApplyResources(theStatusStrip, "theStatusStrip");
            theStatusStrip.GripStyle = ToolStripGripStyle.Visible;
            theStatusStrip.Name = "theStatusStrip";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mPhoto, 0, 0);
            this.mMainLayout.Controls.Add(this.mPagingLayout, 0, 1);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mPhoto
            // 
            resources.ApplyResources(this.mPhoto, "mPhoto");
            this.mPhoto.Name = "mPhoto";
            this.mPhoto.TabStop = false;
            // 
            // mPagingLayout
            // 
            resources.ApplyResources(this.mPagingLayout, "mPagingLayout");
            this.mPagingLayout.Controls.Add(this.mPageLeft);
            this.mPagingLayout.Controls.Add(this.mPageLabel);
            this.mPagingLayout.Controls.Add(this.mPageRight);
            this.mPagingLayout.Name = "mPagingLayout";
            // 
            // mPageLeft
            // 
            resources.ApplyResources(this.mPageLeft, "mPageLeft");
            this.mPageLeft.Name = "mPageLeft";
            mToolTip.SetToolTip(this.mPageLeft, resources.GetString("mPageLeft.ToolTip"));
            this.mPageLeft.UseVisualStyleBackColor = true;
            this.mPageLeft.Click += new System.EventHandler(this.HandlePageLeftClick);
            // 
            // mPageLabel
            // 
            resources.ApplyResources(this.mPageLabel, "mPageLabel");
            this.mPageLabel.Name = "mPageLabel";
            // 
            // mPageRight
            // 
            resources.ApplyResources(this.mPageRight, "mPageRight");
            this.mPageRight.Name = "mPageRight";
            mToolTip.SetToolTip(this.mPageRight, resources.GetString("mPageRight.ToolTip"));
            this.mPageRight.UseVisualStyleBackColor = true;
            this.mPageRight.Click += new System.EventHandler(this.HandlePageRightClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theToolStripContainer);
            this.Name = "PhotoViewerForm_t";
            theToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            theToolStripContainer.BottomToolStripPanel.PerformLayout();
            theToolStripContainer.ContentPanel.ResumeLayout(false);
            theToolStripContainer.ResumeLayout(false);
            theToolStripContainer.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPhoto)).EndInit();
            this.mPagingLayout.ResumeLayout(false);
            this.mPagingLayout.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void HandlePageLeftClick(object sender, EventArgs e)
        {
            // The guard keeps the unsigned page at 1 or more, so subtracting 1 cannot wrap around.
            if (CurrentPage > 1)
            {
                CurrentPage = CurrentPage-1;
            }
        }

        private void HandlePageRightClick(object sender, EventArgs e)
        {
            // Stops at TotalPages, so the setter never indexes past the end of the list.
            if (CurrentPage < TotalPages)
            {
                CurrentPage = CurrentPage+1;
            }
        }

        #region Member variables

        private TableLayoutPanel mMainLayout;
        private PictureBox mPhoto;
        private FlowLayoutPanel mPagingLayout;
        private Button mPageLeft;
        private Label mPageLabel;
        private Button mPageRight;

        private ToolTip mToolTip;
        /// <summary>
        /// Owns the tooltip and is disposed in Dispose(true).
        /// </summary>
        private Container components = null;
        private UInt32 mCurrentPage;
        private UInt32 mTotalPages;
        /// <summary>
        /// The list-taking constructor stores the caller's list reference, and the single-photo
        /// constructor creates its own list.
        /// </summary>
        private List<Image> mPhotoList;

        #endregion

    }
}
