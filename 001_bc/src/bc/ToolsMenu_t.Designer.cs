using System;
using System.Windows.Forms;

namespace bc
{
    partial class ToolsMenu_t : ToolStripMenuItem
    {
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolsMenu_t));
            System.Windows.Forms.ToolStripSeparator theToolsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mPanToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoomToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelectToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMeasureToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator theToolsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mWaypointToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRouteToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTrackToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mBirdsEyeToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMovePointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mInsertToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEraseToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDivideToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // theToolsSeparator1
            // 
            theToolsSeparator1.Name = "theToolsSeparator1";
            resources.ApplyResources(theToolsSeparator1, "theToolsSeparator1");
            // 
            // theToolsSeparator2
            // 
            theToolsSeparator2.Name = "theToolsSeparator2";
            resources.ApplyResources(theToolsSeparator2, "theToolsSeparator2");

           // 
            // mPanToolMenuItem
            // 
            this.mPanToolMenuItem.Name = "mPanToolMenuItem";
            resources.ApplyResources(this.mPanToolMenuItem, "mPanToolMenuItem");
            this.mPanToolMenuItem.Click += new System.EventHandler(this.HandlePanToolMenuItemClick);
            // 
            // mZoomToolMenuItem
            // 
            this.mZoomToolMenuItem.Name = "mZoomToolMenuItem";
            resources.ApplyResources(this.mZoomToolMenuItem, "mZoomToolMenuItem");
            this.mZoomToolMenuItem.Click += new System.EventHandler(this.HandleZoomToolMenuItemClick);
            // 
            // mSelectToolMenuItem
            // 
            this.mSelectToolMenuItem.Name = "mSelectToolMenuItem";
            resources.ApplyResources(this.mSelectToolMenuItem, "mSelectToolMenuItem");
            this.mSelectToolMenuItem.Click += new System.EventHandler(this.HandleSelectToolMenuItemClick);
            // 
            // mMeasureToolMenuItem
            // 

            this.mMeasureToolMenuItem.Name = "mMeasureToolMenuItem";
            resources.ApplyResources(this.mMeasureToolMenuItem, "mMeasureToolMenuItem");
            this.mMeasureToolMenuItem.Click += new System.EventHandler(this.HandleMeasureToolMenuItemClick);
            // 
            // mWaypointToolMenuItem
            // 
            this.mWaypointToolMenuItem.Name = "mWaypointToolMenuItem";
            resources.ApplyResources(this.mWaypointToolMenuItem, "mWaypointToolMenuItem");

            this.mWaypointToolMenuItem.Click += new System.EventHandler(this.HandleWaypointToolMenuItemClick);
            // 
            // mRouteToolMenuItem
            // 
            this.mRouteToolMenuItem.Name = "mRouteToolMenuItem";
            resources.ApplyResources(this.mRouteToolMenuItem, "mRouteToolMenuItem");
            this.mRouteToolMenuItem.Click += new System.EventHandler(this.HandleRouteToolMenuItemClick);
            // 
            // mTrackToolMenuItem
            // 
            this.mTrackToolMenuItem.Name = "mTrackToolMenuItem";
            resources.ApplyResources(this.mTrackToolMenuItem, "mTrackToolMenuItem");
            this.mTrackToolMenuItem.Click += new System.EventHandler(this.HandleTrackToolMenuItemClick);
            // 
            // mBirdsEyeToolMenuItem
            // 
            this.mBirdsEyeToolMenuItem.Name = "mBirdsEyeToolMenuItem";
            resources.ApplyResources(this.mBirdsEyeToolMenuItem, "mBirdsEyeToolMenuItem");
            this.mBirdsEyeToolMenuItem.Click += new System.EventHandler(this.HandleBirdsToolMenuItemClick);
            // 
            // mMovePointMenuItem
            // 
            this.mMovePointMenuItem.Name = "mMovePointMenuItem";
            resources.ApplyResources(this.mMovePointMenuItem, "mMovePointMenuItem");
            this.mMovePointMenuItem.Click += new System.EventHandler(this.HandleMovePointToolMenuItemClick);
            // 
            // mInsertToolMenuItem
            // 
            this.mInsertToolMenuItem.Name = "mInsertToolMenuItem";
            resources.ApplyResources(this.mInsertToolMenuItem, "mInsertToolMenuItem");
            this.mInsertToolMenuItem.Click += new System.EventHandler(this.HandleInsertToolMenuItemClick);
            // 
            // mEraseToolMenuItem
            // 
            this.mEraseToolMenuItem.Name = "mEraseToolMenuItem";
            resources.ApplyResources(this.mEraseToolMenuItem, "mEraseToolMenuItem");
            this.mEraseToolMenuItem.Click += new System.EventHandler(this.HandleEraseToolMenuItemClick);
            // 
            // mDivideToolMenuItem
            // 
            this.mDivideToolMenuItem.Name = "mDivideToolMenuItem";
            resources.ApplyResources(this.mDivideToolMenuItem, "mDivideToolMenuItem");
            this.mDivideToolMenuItem.Click += new System.EventHandler(this.HandleDivideToolMenuItemClick);
            // 
            // ToolsMenu_t
            // 
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mPanToolMenuItem, this.mZoomToolMenuItem, this.mSelectToolMenuItem, this.mMeasureToolMenuItem, theToolsSeparator1,
                this.mWaypointToolMenuItem, this.mRouteToolMenuItem, this.mTrackToolMenuItem, this.mBirdsEyeToolMenuItem, theToolsSeparator2, 
                this.mMovePointMenuItem, this.mInsertToolMenuItem, this.mEraseToolMenuItem, this.mDivideToolMenuItem});

            resources.ApplyResources(this, "$this");
            this.DropDownOpening += new System.EventHandler(this.HandleMenuOpening);
        }

        #endregion

        #region Private Methods
        private void HandlePanToolMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetToolSelectionController().ForceSelect(ToolType_t.eHand);
        }

        private void HandleZoomToolMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetToolSelectionController().ForceSelect(ToolType_t.eZoom);
        }

        private void HandleSelectToolMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetToolSelectionController().ForceSelect(ToolType_t.ePointer);
        }

        private void HandleMeasureToolMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetToolSelectionController().ForceSelect(ToolType_t.eRuler);
        }

        private void HandleWaypointToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eWaypoint || mController.ActionType != DrawingToolController_t.ActionType_t.eUnknown)
                mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eWaypoint;
        }

        private void HandleRouteToolMenuItemClick(object sender, EventArgs e)
        {
            mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eRoute;
        }

        private void HandleTrackToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eTrack || mController.ActionType != DrawingToolController_t.ActionType_t.eUnknown)
                mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eTrack;
        }

        private void HandleBirdsToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.CreateFeatureType != DrawingToolController_t.FeatureType_t.eBirdsEyeImagery || mController.ActionType != DrawingToolController_t.ActionType_t.eUnknown)
                mController.CreateFeatureType = DrawingToolController_t.FeatureType_t.eBirdsEyeImagery;
        }

        private void HandleMovePointToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.ActionType != DrawingToolController_t.ActionType_t.eMovePoint)
                mController.ActionType = DrawingToolController_t.ActionType_t.eMovePoint;
        }

        private void HandleInsertToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.ActionType != DrawingToolController_t.ActionType_t.eInsert)
                mController.ActionType = DrawingToolController_t.ActionType_t.eInsert;
        }

        private void HandleEraseToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.ActionType != DrawingToolController_t.ActionType_t.eErase)
                mController.ActionType = DrawingToolController_t.ActionType_t.eErase;
        }

        private void HandleDivideToolMenuItemClick(object sender, EventArgs e)
        {
            if (mController.ActionType != DrawingToolController_t.ActionType_t.eDivide)
                mController.ActionType = DrawingToolController_t.ActionType_t.eDivide;
        }
        private void HandleMenuOpening(Object sender, EventArgs e)
        {
            mPanToolMenuItem.Checked = false;
            mZoomToolMenuItem.Checked = false;
            mSelectToolMenuItem.Checked = false;
            mMeasureToolMenuItem.Checked = false;
            mWaypointToolMenuItem.Checked = false;
            mRouteToolMenuItem.Checked = false;
            mTrackToolMenuItem.Checked = false;
            mBirdsEyeToolMenuItem.Checked = false;
            mMovePointMenuItem.Checked = false;
            mInsertToolMenuItem.Checked = false;
            mEraseToolMenuItem.Checked = false;
            mDivideToolMenuItem.Checked = false;

            switch (Module1.GetToolSelectionController().SelectedType)
            {
                case ToolType_t.ePointer:
                    {
                        mSelectToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eHand:
                    {
                        mPanToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eZoom:
                    {
                        mZoomToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eTrackCreate:
                    {
                        mTrackToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eTrackInsert:
                case ToolType_t.eAutoRouteInsert:
                case ToolType_t.eMarineRouteInsert:
                    {
                        mInsertToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eTrackDivide:
                case ToolType_t.eAutoRouteDivide:
                case ToolType_t.eMarineRouteDivide:
                    {
                        mDivideToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eTrackErase:
                case ToolType_t.eAutoRouteErase:
                case ToolType_t.eMarineRouteErase:
                    {
                        mEraseToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eTrackMovePoint:
                case ToolType_t.eMarineRouteMovePoint:
                case ToolType_t.eWaypointMovePoint:
                    {
                        mMovePointMenuItem.Checked = true;
                    } break;
                case ToolType_t.eAutoRouteCreate:
                case ToolType_t.eMarineRouteCreate:
                    {
                        mRouteToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eWaypointCreate:
                    {
                        mWaypointToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eRuler:
                    {
                        mMeasureToolMenuItem.Checked = true;
                    } break;
                case ToolType_t.eBirdsEyeImageryCreate:
                    {
                        mBirdsEyeToolMenuItem.Checked = true;
                    } break;
            }
        }

        private void HandleCreateToolEnabledChanged()
        {
            mWaypointToolMenuItem.Enabled = mController.CreateToolEnabled;
            mRouteToolMenuItem.Enabled = mController.CreateToolEnabled;
            mTrackToolMenuItem.Enabled = mController.CreateToolEnabled;
            mBirdsEyeToolMenuItem.Enabled = mController.CreateToolEnabled;
        }

        private void HandleDivideToolEnabledChanged()
        {
            mDivideToolMenuItem.Enabled = mController.DivideToolEnabled;
        }

        private void HandleEraseToolEnabledChanged()
        {
            mEraseToolMenuItem.Enabled = mController.EraseToolEnabled;
        }

        private void HandleInsertToolEnabledChanged()
        {
            mInsertToolMenuItem.Enabled = mController.InsertToolEnabled;
        }

        private void HandleMovePointToolEnabledChanged()
        {
            mMovePointMenuItem.Enabled = mController.MovePointToolEnabled;
        }
        #endregion

        #region Public Methods
        public void Initialize(DrawingToolController_t aController)
        {
            mController = aController;
            mController.CreateToolEnabledChanged += new DrawingToolsHandler_t(HandleCreateToolEnabledChanged);
            mController.DivideToolEnabledChanged += new DrawingToolsHandler_t(HandleDivideToolEnabledChanged);
            mController.EraseToolEnabledChanged += new DrawingToolsHandler_t(HandleEraseToolEnabledChanged);
            mController.InsertToolEnabledChanged += new DrawingToolsHandler_t(HandleInsertToolEnabledChanged);
            mController.MovePointToolEnabledChanged += new DrawingToolsHandler_t(HandleMovePointToolEnabledChanged);

            HandleCreateToolEnabledChanged();
            HandleDivideToolEnabledChanged();
            HandleEraseToolEnabledChanged();
            HandleInsertToolEnabledChanged();
            HandleMovePointToolEnabledChanged();
        }
        #endregion

        /// <summary>
        /// Lets go of the drawing tool controller's events.
        /// </summary>
        private void DisposeComponents()
        {
            if (mController != null)
            {
                mController.CreateToolEnabledChanged -= new DrawingToolsHandler_t(HandleCreateToolEnabledChanged);
                mController.DivideToolEnabledChanged -= new DrawingToolsHandler_t(HandleDivideToolEnabledChanged);
                mController.EraseToolEnabledChanged -= new DrawingToolsHandler_t(HandleEraseToolEnabledChanged);
                mController.InsertToolEnabledChanged -= new DrawingToolsHandler_t(HandleInsertToolEnabledChanged);
                mController.MovePointToolEnabledChanged -= new DrawingToolsHandler_t(HandleMovePointToolEnabledChanged);
                mController = null;
            }
        }

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if( disposing )	
            {	
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Private Variables
        private DrawingToolController_t mController;
        private ToolStripMenuItem mPanToolMenuItem;
        private ToolStripMenuItem mZoomToolMenuItem;
        private ToolStripMenuItem mSelectToolMenuItem;
        private ToolStripMenuItem mMeasureToolMenuItem;
        private ToolStripMenuItem mWaypointToolMenuItem;
        private ToolStripMenuItem mRouteToolMenuItem;
        private ToolStripMenuItem mTrackToolMenuItem;
        private ToolStripMenuItem mBirdsEyeToolMenuItem;
        private ToolStripMenuItem mMovePointMenuItem;
        private ToolStripMenuItem mInsertToolMenuItem;
        private ToolStripMenuItem mEraseToolMenuItem;
        private ToolStripMenuItem mDivideToolMenuItem;
        #endregion
    }

}
