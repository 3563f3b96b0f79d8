/*
 * A titled balloon panel pages through one or more paging controls as one numbered sequence; a
 * photo box that pages through its own images is one such control. The panel keeps a 1-based page
 * number across all controls and the index of the visible control, and each control keeps its own
 * page. Page-count changes reach the panel through NumberOfPagesChanged, and the panel re-sums
 * them. The map tool classes insert track points or move points, and they hook active-track events
 * only between Select and Deselect. Every disposable class here runs Destruct first and then
 * releases its base or owned resource in a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    internal partial class PageBalloonPanel_t : UserControl
    {
        /// <summary>
        /// Row 0 holds the title, row 1 the paging controls and row 2 the arrow buttons and page
        /// label.
        /// </summary>
        private TableLayoutPanel mMainLayout;

        private PictureBox mPhotoIcon;

        private Label mTitle;

        private FlowLayoutPanel mPagingLayout;

        private Button mPageLeft;

        private Label mPageLabel;

        private Button mPageRight;

        private Container components;

        /// <summary>
        /// 1-based position across all paging controls together, not within the active one.
        /// </summary>
        private uint mCurrentPage;

        /// <summary>
        /// Sum of MyNumPages over every paging control.
        /// </summary>
        private uint mNumPages;

        private List<PagingControlIntf_t> mPagingControls;

        /// <summary>
        /// Position in mPagingControls of the control that is shown and receives paging calls.
        /// </summary>
        private int mActiveControlIndex;

        public PageBalloonPanel_t(string aTitle, PagingControlIntf_t aPagingControl)
        {
            this.mCurrentPage = 1u;
            this.mNumPages = 1u;
            this.mPagingControls = null;
            this.mActiveControlIndex = 0;
            // The flag stays false if any step below throws, so the finally block disposes the
            // half-built control before the exception propagates.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.mTitle.Text = aTitle;
                Control control;
                this.mPagingControls = new List<PagingControlIntf_t>();
                this.mPagingControls.Add(aPagingControl);
                // The paging object must also be a Control, or this cast throws and the finally
                // block disposes the panel.
                control = (Control)aPagingControl;
                control.Visible = true;
                control.Dock = DockStyle.Top;
                this.mMainLayout.Controls.Add(control, 0, 1);
                // Later page-count changes update the total through this handler, and Destruct
                // removes it.
                aPagingControl.NumberOfPagesChanged += new EventHandler(this.HandleNumPagesChanged);
                this.NumPages = aPagingControl.MyNumPages;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public PageBalloonPanel_t(string aTitle, List<PagingControlIntf_t> aPagingControls)
        {
            this.mCurrentPage = 1u;
            this.mNumPages = 1u;
            this.mPagingControls = aPagingControls;
            this.mActiveControlIndex = 0;
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.mTitle.Text = aTitle;
                Control control;
                uint myNumPages = 0u;
                // All controls share one handler, and NumPages becomes the sum of their pages,
                // e.g. 2 and 3 give 5.
                foreach (PagingControlIntf_t mPagingControl in this.mPagingControls)
                {
                    control = (Control)mPagingControl;
                    // A control is shown only while the running page sum is still zero, so the
                    // first control is visible and later ones are hidden unless earlier controls
                    // reported zero pages.
                    if (myNumPages == 0u)
                    {
                        control.Visible = true;
                    }
                    else
                    {
                        control.Visible = false;
                    }
                    control.Dock = DockStyle.Top;
                    // Every control goes into the same cell, row 1, and visibility decides which
                    // one shows.
                    this.mMainLayout.Controls.Add(control, 0, 1);
                    mPagingControl.NumberOfPagesChanged += new EventHandler(this.HandleNumPagesChanged);
                    myNumPages += mPagingControl.MyNumPages;
                }
                this.NumPages = myNumPages;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        protected uint CurrentPage
        {
            get
            {
                return this.mCurrentPage;
            }
            set
            {
                // Each assignment refreshes the label and arrows, so callers never update them
                // directly.
                this.mCurrentPage = value;
                this.UpdatePageLabel();
            }
        }

        protected uint NumPages
        {
            get
            {
                return this.mNumPages;
            }
            set
            {
                this.mNumPages = value;
                this.UpdatePageLabel();
            }
        }

        private PagingControlIntf_t ActiveControl()
        {
            // ActivateNextControl and ActivatePreviousControl move the index only within
            // 0..Count-1.
            return this.mPagingControls[this.mActiveControlIndex];
        }

        private void UpdatePageLabel()
        {
            // With one page or none, the label and both arrows are hidden, whatever CurrentPage
            // holds.
            if (this.NumPages > 1)
            {
                this.mPageLabel.Text = new StringBuilder().Append(this.CurrentPage).Append(" / ").Append(this.NumPages).ToString();
                this.mPageLabel.Visible = true;
                this.mPageLeft.Visible = true;
                this.mPageRight.Visible = true;
                // With 3 pages: page 3 disables right, page 1 disables left, page 2 enables both.
                // The last-page test runs first, and that order only matters when NumPages is 1,
                // which this branch excludes.
                if (this.CurrentPage == this.NumPages)
                {
                    this.mPageLeft.Enabled = true;
                    this.mPageRight.Enabled = false;
                    return;
                }
                if (this.CurrentPage == 1u)
                {
                    this.mPageLeft.Enabled = false;
                    this.mPageRight.Enabled = true;
                    return;
                }
                this.mPageLeft.Enabled = true;
                this.mPageRight.Enabled = true;
            }
            else
            {
                this.mPageLabel.Visible = false;
                this.mPageLeft.Visible = false;
                this.mPageRight.Visible = false;
            }
        }

        private bool ActivateNextControl()
        {
            bool flag1;
            if (this.mActiveControlIndex < this.mPagingControls.Count - 1)
            {
                // Layout is suspended so that hiding the old control and showing the new one
                // happen in a single layout pass.
                this.SuspendLayout();
                this.mMainLayout.SuspendLayout();
                ((Control)this.ActiveControl()).Visible = false;
                this.mActiveControlIndex = this.mActiveControlIndex + 1;
                // Moving forward into a control starts at its first page, which keeps the global
                // page contiguous.
                this.ActiveControl().GotoMyFirstPage();
                ((Control)this.ActiveControl()).Visible = true;
                this.mMainLayout.ResumeLayout(false);
                this.ResumeLayout(false);
                flag1 = true;
            }
            else
            {
                flag1 = false;
            }
            return flag1;
        }

        private bool ActivatePreviousControl()
        {
            bool flag1;
            if (this.mActiveControlIndex > 0)
            {
                this.SuspendLayout();
                this.mMainLayout.SuspendLayout();
                ((Control)this.ActiveControl()).Visible = false;
                this.mActiveControlIndex = this.mActiveControlIndex - 1;
                // Moving back into a control starts at its last page, the page just before the one
                // left.
                this.ActiveControl().GotoMyLastPage();
                ((Control)this.ActiveControl()).Visible = true;
                this.mMainLayout.ResumeLayout(false);
                this.ResumeLayout(false);
                flag1 = true;
            }
            else
            {
                flag1 = false;
            }
            return flag1;
        }

        private void HandleNumPagesChanged(object aSender, EventArgs aArgs)
        {
            // The total is rebuilt from every control rather than from the sender alone, so a
            // change in any control is counted.
            uint myNumPages = 0u;
            foreach (PagingControlIntf_t mPagingControl in this.mPagingControls)
            {
                myNumPages += mPagingControl.MyNumPages;
            }
            this.NumPages = myNumPages;
        }

        /// <summary>
        /// The panel stops following its paging controls' page counts.
        /// </summary>
        private void Destruct()
        {
            // The list can still be null if the single-control constructor failed before creating
            // it, because that constructor's finally block calls Dispose, which reaches here.
            if (this.mPagingControls != null)
            {
                foreach (PagingControlIntf_t mPagingControl in this.mPagingControls)
                {
                    // Removal matches a delegate by target and method, so this new delegate
                    // removes the one added in the constructor.
                    mPagingControl.NumberOfPagesChanged -= new EventHandler(this.HandleNumPagesChanged);
                }
            }
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PageBalloonPanel_t));
            this.mPhotoIcon = new PictureBox();
            this.mTitle = new Label();
            this.mPagingLayout = new FlowLayoutPanel();
            this.mPageLeft = new Button();
            this.mPageLabel = new Label();
            this.mPageRight = new Button();
            this.mMainLayout = new TableLayoutPanel();
            FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel();
            flowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.mPhotoIcon).BeginInit();
            this.mPagingLayout.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(flowLayoutPanel, "theTitleLayout");
            flowLayoutPanel.Controls.Add(this.mPhotoIcon);
            flowLayoutPanel.Name = "theTitleLayout";
            componentResourceManager.ApplyResources(this.mPhotoIcon, "mPhotoIcon");
            this.mPhotoIcon.Name = "mPhotoIcon";
            this.mPhotoIcon.TabStop = false;
            componentResourceManager.ApplyResources(this.mTitle, "mTitle");
            this.mTitle.MaximumSize = new Size(350, 20);
            this.mTitle.Name = "mTitle";
            componentResourceManager.ApplyResources(this.mPagingLayout, "mPagingLayout");
            this.mPagingLayout.Controls.Add(this.mPageLeft);
            this.mPagingLayout.Controls.Add(this.mPageLabel);
            this.mPagingLayout.Controls.Add(this.mPageRight);
            this.mPagingLayout.Name = "mPagingLayout";
            componentResourceManager.ApplyResources(this.mPageLeft, "mPageLeft");
            this.mPageLeft.Name = "mPageLeft";
            this.mPageLeft.UseVisualStyleBackColor = true;
            this.mPageLeft.Click += new EventHandler(this.HandlePageLeftClick);
            componentResourceManager.ApplyResources(this.mPageLabel, "mPageLabel");
            this.mPageLabel.Name = "mPageLabel";
            componentResourceManager.ApplyResources(this.mPageRight, "mPageRight");
            this.mPageRight.Name = "mPageRight";
            this.mPageRight.UseVisualStyleBackColor = true;
            this.mPageRight.Click += new EventHandler(this.HandlePageRightClick);
            componentResourceManager.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mTitle, 0, 0);
            this.mMainLayout.Controls.Add(this.mPagingLayout, 0, 2);
            this.mMainLayout.Name = "mMainLayout";
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "PageBalloonPanel_t";
            flowLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.mPhotoIcon).EndInit();
            this.mPagingLayout.ResumeLayout(false);
            this.mPagingLayout.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandlePageLeftClick(Object sender, EventArgs e)
        {
            // Controls with 2 and 3 pages, global page 3 (second control, page 1): left activates
            // the first control at its page 2, and the global page becomes 2.
            if (this.ActiveControl().MyCurrentPage <= 1u)
            {
                if (this.ActivatePreviousControl())
                {
                    // The global page changes only if a previous control existed; at the first
                    // control's first page nothing moves.
                    uint currentPage = this.CurrentPage - 1u;
                    this.CurrentPage = currentPage;
                }
            }
            else
            {
                this.ActiveControl().GotoMyPreviousPage();
                uint currentPage1 = this.CurrentPage - 1u;
                this.CurrentPage = currentPage1;
            }
        }

        private void HandlePageRightClick(Object sender, EventArgs e)
        {
            // Mirror of the left click: controls with 2 and 3 pages at global page 2 (first
            // control, page 2), right activates the second control at page 1, and the global page
            // becomes 3.
            if (this.ActiveControl().MyCurrentPage >= this.ActiveControl().MyNumPages)
            {
                if (this.ActivateNextControl())
                {
                    uint currentPage = this.CurrentPage + 1u;
                    this.CurrentPage = currentPage;
                }
            }
            else
            {
                this.ActiveControl().GotoMyNextPage();
                uint currentPage1 = this.CurrentPage + 1u;
                this.CurrentPage = currentPage1;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool aDisposing)
        {
            // On an explicit dispose, event subscriptions and components are released before the
            // base control.
            if (aDisposing)
            {
                try
                {
                    this.Destruct();
                }
                finally
                {
                    // In a finally block, so the base control is released even if Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    internal partial class PagingPictureBox_t : PictureBox, PagingControlIntf_t
    {
        /// <summary>
        /// Backing delegate for the NumberOfPagesChanged accessors, which add and remove handlers.
        /// </summary>
        private EventHandler mNumberOfPagesChanged;

        private uint mNumPages;

        private uint mCurrentPage;

        private List<Image> mPhotoList;

        private string mName;

        [SpecialName]
        protected virtual void raise_NumberOfPagesChanged(object value0, EventArgs value1)
        {
            // The local copy means a handler removed between the null check and the call can't
            // make the call target null.
            EventHandler eventHandler = this.mNumberOfPagesChanged;
            if (eventHandler != null)
            {
                eventHandler(value0, value1);
            }
        }

        public PagingPictureBox_t(string aName, List<Image> aPhotos)
        {
            this.mNumPages = 1u;
            this.mCurrentPage = 1u;
            this.mPhotoList = aPhotos;
            this.mName = aName;
            bool flag = false;
            try
            {
                // One page per photo. An empty list leaves mCurrentPage at 1, so UpdatePhoto's
                // index 0 throws and the finally block disposes the box.
                this.mNumPages = (uint)this.mPhotoList.Count;
                this.Init();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public PagingPictureBox_t(string aName, Image aPhoto)
        {
            this.mNumPages = 1u;
            this.mCurrentPage = 1u;
            this.mPhotoList = null;
            this.mName = aName;
            bool flag = false;
            try
            {
                // A single photo gives one page, which mNumPages already holds.
                this.mPhotoList = new List<Image>();
                this.mPhotoList.Add(aPhoto);
                this.Init();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            PhotoViewerForm_t photoViewerForm = null;
            base.OnClick(e);
            // The viewer gets the same photo list and opens at the page now shown.
            photoViewerForm = new PhotoViewerForm_t(Module1.GetApplication().MainWindowHandle, this.mName, this.mPhotoList, (int)this.MyCurrentPage);
            bool flag = false;
            try
            {
                // Modal: the viewer is disposed only after it closes. On failure, the finally
                // block disposes it and the line after is not reached.
                photoViewerForm.ShowDialog();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    ((IDisposable)photoViewerForm).Dispose();
                }
            }
            ((IDisposable)photoViewerForm).Dispose();
        }

        public virtual void GotoMyPreviousPage()
        {
            // Stays on page 1 rather than stepping to 0, and the panel checks MyCurrentPage before
            // calling.
            if (this.MyCurrentPage > 1u)
            {
                this.mCurrentPage = this.mCurrentPage - 1u;
                this.UpdatePhoto();
            }
        }

        public virtual void GotoMyNextPage()
        {
            if (this.MyCurrentPage < this.MyNumPages)
            {
                this.mCurrentPage = this.mCurrentPage + 1u;
                this.UpdatePhoto();
            }
        }

        public virtual void GotoMyFirstPage()
        {
            this.mCurrentPage = 1u;
            this.UpdatePhoto();
        }

        public virtual void GotoMyLastPage()
        {
            // With zero photos this would set page 0, and UpdatePhoto would then index -1.
            this.mCurrentPage = this.MyNumPages;
            this.UpdatePhoto();
        }
        public virtual event EventHandler NumberOfPagesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Synchronized locks on the instance, so concurrent add and remove calls can't
                // lose a handler.
                this.mNumberOfPagesChanged = (EventHandler)Delegate.Combine((Delegate)this.mNumberOfPagesChanged, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mNumberOfPagesChanged = (EventHandler)Delegate.Remove((Delegate)this.mNumberOfPagesChanged, (Delegate)value);
            }
        }

        public virtual uint MyNumPages
        {
            get
            {
                return this.mNumPages;
            }
            set
            {
                // The event fires only when the count actually changes, so setting the same value
                // is silent.
                if (this.mNumPages != value)
                {
                    this.mNumPages = value;
                    this.raise_NumberOfPagesChanged(this, EventArgs.Empty);
                }
            }
        }

        public virtual uint MyCurrentPage
        {
            get
            {
                return this.mCurrentPage;
            }
        }

        /// <summary>
        /// The photos were loaded for this box alone: they go with it.
        /// </summary>
        private void Destruct()
        {
            // The box drops its reference first, so it never holds an image that is disposed
            // below.
            base.Image = null;
            if (this.mPhotoList != null)
            {
                foreach (Image photo in this.mPhotoList)
                {
                    if (photo != null)
                    {
                        photo.Dispose();
                    }
                }
                // mPhotoList can be the caller's own list, so that list is emptied as well.
                this.mPhotoList.Clear();
            }
        }

        private void Init()
        {
            this.Cursor = Cursors.Hand;
            this.MinimumSize = new Size(150, 150);
            // Zoom scales each photo to fit the box while keeping its aspect ratio.
            this.SizeMode = PictureBoxSizeMode.Zoom;
            this.TabStop = false;
            this.UpdatePhoto();
        }

        private void UpdatePhoto()
        {
            // Pages are 1-based, list positions 0-based: page 1 shows element 0.
            base.Image = this.mPhotoList[(int)this.MyCurrentPage - 1];
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

namespace NativeInterop
{
    internal unsafe partial class NativeResource : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;

        private unsafe Database.TrackFilter_t* mPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            // An explicit dispose runs Destruct; the finalizer path (false) runs FinalizeNative
            // instead.
            if (aDisposing)
            {
                this.Destruct();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Native cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        static unsafe NativeResource()
        {
            // Set once per type, before any instance is created.
            NativeResource.mcFinalizedPtr = unchecked((void*)-1);
        }

        public unsafe NativeResource()
        {
            // A new instance starts with no native object attached.
            this.mPtr = null;
        }
    }
}

namespace bc
{
    using System.Windows.Forms;

    internal partial class TrackInsert_t : FeatureInsertIntf_t, IDisposable
    {
        /// <summary>
        /// Zero means no insert is in progress; AbortDrawing resets it, and CanContinueAdding then
        /// answers false.
        /// </summary>
        private int mInsertPointIndex;

        /// <summary>
        /// True while AddPoints inserts: the track's update notice is then the insert's own.
        /// </summary>
        private bool mAdding;

        private readonly NativeInterop.NativeResource mTrackFilter;

        private FeatureDrawingUpdateIntf_t mTool;

        private void Destruct()
        {
        }

        public virtual void Initialize(FeatureDrawingUpdateIntf_t aTool)
        {
            this.mTool = aTool;
        }

        public virtual ToolDomain_t ToolDomain()
        {
            return ToolDomain_t.mcModel;
        }

        public virtual void Select()
        {
            // Each Select must be matched by one Deselect, since a second Select would subscribe
            // each handler twice.
            Module1.GetActiveData().Events().BeforeActiveTrackChange += new ActiveDataEventHandler_t(this.HandleTrackChanged);
            Module1.GetActiveData().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(this.HandleTrackUpdated);
            Module1.GetActiveData().Events().ActiveTrackDeleted += new ActiveDataEventHandler_t(this.HandleTrackDeleted);
        }

        public virtual void Deselect()
        {
            Module1.GetActiveData().Events().BeforeActiveTrackChange -= new ActiveDataEventHandler_t(this.HandleTrackChanged);
            Module1.GetActiveData().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(this.HandleTrackUpdated);
            Module1.GetActiveData().Events().ActiveTrackDeleted -= new ActiveDataEventHandler_t(this.HandleTrackDeleted);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SupportsDragging()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanContinueAdding()
        {
            bool flag;
            // Adding stops with no known active track or after an abort. Otherwise it continues
            // while the index is at most the int read at a fixed offset of the active native
            // track.
            if (!Module1.GetActiveData().ActiveTrackIsKnown() || this.mInsertPointIndex == 0)
            {
                flag = false;
            }
            else {
                Database.Track_t* num = Module1.GetActiveData().ActiveTrack();
                flag = this.mInsertPointIndex <= *(int*)((byte*)num + 200);
            }
            return flag;
        }

        public virtual void Finish()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DisplayAnnotatedRubberBand()
        {
            return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForTracks();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DisplayPopupList()
        {
            return false;
        }

        public virtual unsafe NativeInterop.MapTooltipIntf_t CreateTooltip(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            return null;
        }
        private void AbortDrawing()
        {
            // Reset before the tool is told, so CanContinueAdding is already false during the
            // tool's abort.
            this.mInsertPointIndex = 0;
            if (this.mTool != null)
            {
                this.mTool.AbortDrawing();
            }
        }

        private void HandleTrackChanged()
        {
            // The tool completes the drawing before the active track switches; with no tool set,
            // nothing happens.
            FeatureDrawingUpdateIntf_t aTool = this.mTool;
            if (aTool != null)
            {
                aTool.CompleteDrawing();
            }
        }

        /// <summary>
        /// A changed track can make the stored insert index meaningless, so drawing is aborted and
        /// the index reset; the insert's own change keeps them (the index moves past its points).
        /// </summary>
        private void HandleTrackUpdated()
        {
            if (!this.mAdding)
            {
                this.AbortDrawing();
            }
        }

        private void HandleTrackDeleted()
        {
            // A deleted track ends the insert unconditionally, even inside AddPoints.
            this.AbortDrawing();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.Destruct();
                }
                finally
                {
                    ((IDisposable)this.mTrackFilter).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class TrackMovePoint_t : FeatureMovePointIntf_t, IDisposable
    {
        public TrackMovePoint_t()
        {
        }

        private void Destruct()
        {
        }

        public virtual void Select()
        {
        }

        public virtual void Deselect()
        {
        }

        public virtual unsafe gdi.DibSection_t* DragImage(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            // Returns null, so there is no drag image for track points.
            return null;
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                this.Destruct();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UseAltToEditWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        private void Destruct()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        protected override void SaveSettings()
        {
            // Nothing is saved unless the user ticked the box. Either way the warning is then
            // turned off, and OK decides whether Alt-to-edit stays on in the hand tool.
            if (base.DoNotShowAgain)
            {
                // OK turns Alt-to-edit off in the hand tool; any other result turns it on.
                if (base.DialogResult == DialogResult.OK)
                {
                    Module1.GetUserSettings().ApplicationOptions.AllowUseAltToEditWarning = false;
                    Module1.GetUserSettings().ApplicationOptions.UseAltToEditInHandTool = false;
                }
                else
                {
                    Module1.GetUserSettings().ApplicationOptions.AllowUseAltToEditWarning = false;
                    Module1.GetUserSettings().ApplicationOptions.UseAltToEditInHandTool = true;
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Settings are saved after the base handling on every close, and DialogResult is
            // already set by then.
            this.SaveSettings();
        }
    }
    internal partial class WaypointMovePoint_t : FeatureMovePointIntf_t, IDisposable
    {
        private readonly NativeInterop.SharedImageHandle mImageItem;

        public virtual void Select()
        {
        }

        public virtual void Deselect()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.Destruct();
                }
                finally
                {
                    ((IDisposable)this.mImageItem).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace App.Core
{
    /// <summary>
    /// Four-byte opaque value whose contents are handled only by Module1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct NativeValue
    {
        [SpecialName]
        public static unsafe void ClearNativeValue(NativeValue* aValue)
        {
            // Forwards the pointer unchanged to Module1, which destroys the value it points to.
            Module1.DestroyNativeValue(aValue);
        }
    }
}
