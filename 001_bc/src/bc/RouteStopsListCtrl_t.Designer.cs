namespace bc
{
    internal partial class RouteStopsListCtrl_t
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mComponents = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteStopsListCtrl_t));
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
            this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDivideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShapingPointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDestinationPointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditArrivalTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuImages = new System.Windows.Forms.ImageList(this.mComponents);
            this.mDummyImages = new System.Windows.Forms.ImageList();
            this.mHeaderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
            this.mResetHeadersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContextMenu.SuspendLayout();
            this.mHeaderContextMenu.SuspendLayout();

            //
            //mContextMenu
            //
            this.mContextMenu.ImageList = this.mMenuImages;
            System.Windows.Forms.ToolStripItem[] items = new System.Windows.Forms.ToolStripItem[15] {
                this.mEditArrivalTimeMenuItem,
                this.mShowOnMapMenuItem,
                this.mAnimateMenuItem,
                this.mToolStripSeparator1,
                this.mShapingPointMenuItem,
                this.mDestinationPointMenuItem,
                this.mToolStripSeparator2,
                this.mCutMenuItem,
                this.mCopyMenuItem,
                this.mPasteMenuItem,
                this.mToolStripSeparator3,
                this.mDeleteMenuItem,
                this.mDivideMenuItem,
                this.mToolStripSeparator4,
                this.mSelectAllMenuItem
            };
            this.mContextMenu.Items.AddRange(items);
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new System.Drawing.Size(128, 214);
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(HandleMenuOpening);

            //
            //mSelectAllMenuItem
            //
            this.mSelectAllMenuItem.Name = "mSelectAllMenuItem";
            this.mSelectAllMenuItem.Text = "Select All";
            this.mSelectAllMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mSelectAllMenuItem.Click += new System.EventHandler(HandleSelectAllClicked);

            //
            //mCutMenuItem
            //
            this.mCutMenuItem.ImageIndex = 3;
            this.mCutMenuItem.Name = "mCutMenuItem";
            this.mCutMenuItem.Text = "Cut";
            this.mCutMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mCutMenuItem.Click += new System.EventHandler(HandleCutClicked);

            //
            //mCopyMenuItem
            //
            this.mCopyMenuItem.ImageIndex = 4;
            this.mCopyMenuItem.Name = "mCopyMenuItem";
            this.mCopyMenuItem.Text = "Copy";
            this.mCopyMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mCopyMenuItem.Click += new System.EventHandler(HandleCopyClicked);

            //
            //mPasteMenuItem
            //
            this.mPasteMenuItem.ImageIndex = 5;
            this.mPasteMenuItem.Name = "mPasteMenuItem";
            this.mPasteMenuItem.Text = "Paste";
            this.mPasteMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mPasteMenuItem.Click += new System.EventHandler(HandlePasteClicked);

            //
            //mDeleteMenuItem
            //
            this.mDeleteMenuItem.ImageIndex = 0;
            this.mDeleteMenuItem.Name = "mDeleteMenuItem";
            this.mDeleteMenuItem.Text = "Delete";
            this.mDeleteMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mDeleteMenuItem.Click += new System.EventHandler(HandleDeleteClicked);

            //
            //mDivideMenuItem
            //
            this.mDivideMenuItem.ImageIndex = 7;
            this.mDivideMenuItem.Name = "mDivideMenuItem";
            this.mDivideMenuItem.Text = "Divide";
            this.mDivideMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mDivideMenuItem.Click += new System.EventHandler(HandleDivideClicked);

            //
            //mToolStripSeparator1
            //
            this.mToolStripSeparator1.Name = "mToolStripSeparator1";
            this.mToolStripSeparator1.Size = new System.Drawing.Size(124, 6);

            //
            //mToolStripSeparator4
            //
            this.mToolStripSeparator4.Name = "mToolStripSeparator4";
            this.mToolStripSeparator4.Size = new System.Drawing.Size(124, 6);

            //
            //mAnimateMenuItem
            //
            this.mAnimateMenuItem.ImageIndex = 2;
            this.mAnimateMenuItem.Name = "mAnimateMenuItem";
            this.mAnimateMenuItem.Text = "Animate";
            this.mAnimateMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mAnimateMenuItem.Click += new System.EventHandler(HandleAnimateClicked);

            //
            //mShowOnMapMenuItem
            //
            this.mShowOnMapMenuItem.ImageIndex = 9;
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            this.mShowOnMapMenuItem.Text = "Show On Map";
            this.mShowOnMapMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mShowOnMapMenuItem.Click += new System.EventHandler(HandleShowOnMapClicked);

            //
            //mShapingPointMenuItem
            //
            this.mShapingPointMenuItem.Name = "mShapingPointMenuItem";
            this.mShapingPointMenuItem.Text = "Shaping Point";
            this.mShapingPointMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mShapingPointMenuItem.Click += new System.EventHandler(HandleShapingPointClicked);

            //
            //mDestinationPointMenuItem
            //
            this.mDestinationPointMenuItem.Name = "mDestinationPointMenuItem";
            this.mDestinationPointMenuItem.Text = "Destination Point";
            this.mDestinationPointMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mDestinationPointMenuItem.Click += new System.EventHandler(HandleDestinationPointClicked);

            //
            //mEditArrivalTimeMenuItem
            //
            this.mEditArrivalTimeMenuItem.ImageIndex = 8;
            this.mEditArrivalTimeMenuItem.Name = "mEditArrivalTimeMenuItem";
            this.mEditArrivalTimeMenuItem.Text = "Edit Arrival Time";
            this.mEditArrivalTimeMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mEditArrivalTimeMenuItem.Click += new System.EventHandler(HandleEditArrivalTimeClicked);

            //
            //mMenuImages
            //
            this.mMenuImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("mMenuImages.ImageStream");
            this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mMenuImages.Images.SetKeyName(0, "DeleteItem.png");
            this.mMenuImages.Images.SetKeyName(1, "RenameItem.png");
            this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
            this.mMenuImages.Images.SetKeyName(3, "CutItem.png");
            this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
            this.mMenuImages.Images.SetKeyName(5, "PasteItem.png");
            this.mMenuImages.Images.SetKeyName(6, "PropertiesItem.png");
            this.mMenuImages.Images.SetKeyName(7, "DivideTool.png");
            this.mMenuImages.Images.SetKeyName(8, "Icon_time.png");
            this.mMenuImages.Images.SetKeyName(9, "ShowOnMap.png");

            //
            //mHeaderContextMenu
            //
            this.mHeaderContextMenu.ImageList = this.mMenuImages;
            this.mHeaderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[1] { this.mResetHeadersMenuItem });
            this.mHeaderContextMenu.Name = "mHeaderContextMenu";
            this.mHeaderContextMenu.Size = new System.Drawing.Size(68, 26);

            //
            //mResetHeadersMenuItem
            //
            this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
            this.mResetHeadersMenuItem.Text = "Reset Headers";
            this.mResetHeadersMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mResetHeadersMenuItem.Click += new System.EventHandler(HandleResetHeadersClicked);

            //
            //RouteStopsListCtrl_t
            //
            this.AllowDrop = true;
            this.ContextMenuStrip = this.mContextMenu;
            base.FullRowSelect = true;
            base.HideSelection = false;
            base.LabelEdit = false;
            base.LabelWrap = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            base.MultiSelect = true;
            base.OwnerDraw = true;
            base.SmallImageList = new System.Windows.Forms.ImageList();
            this.SmallImageList.ImageSize = new System.Drawing.Size(25, 25);
            base.View = System.Windows.Forms.View.Details;
            base.VirtualMode = true;
            this.DoubleClick += new System.EventHandler(HandleDoubleClick);
            this.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(HandleRetrieveVirtualItem);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(HandleDragDrop);
            this.DragLeave += new System.EventHandler(HandleDragLeave);
            this.DragOver += new System.Windows.Forms.DragEventHandler(HandleDragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(HandleMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(HandleMouseUp);
            this.mContextMenu.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            this.mHeaderContextMenu.ResumeLayout(false);
        }

        #endregion
    }
}
