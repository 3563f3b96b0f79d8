namespace bc
{
    partial class RoutePropertiesTab_t
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                try
                {
                    this.ReleaseResources();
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoutePropertiesTab_t));
            System.Windows.Forms.TableLayoutPanel theTopLayout;
            System.Windows.Forms.Panel theButtonLayoutHack;
            System.Windows.Forms.TableLayoutPanel theMessageLabelLayout;
            this.mName = new NativeInterop.PropertiesTextBox_t();
            this.mActivityProfilesToolBar = new bc.ActivityProfilesRouteToolBar_t();
            this.mColor = new NativeInterop.ColorComboBox_t();
            this.mTrailToolBar = new bc.RouteTrailToolBar_t();
            this.mButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mPrintButton = new System.Windows.Forms.Button();
            this.mCreateTrackButton = new System.Windows.Forms.Button();
            this.mInvertButton = new System.Windows.Forms.Button();
            this.mOptimizeButton = new System.Windows.Forms.Button();
            this.mRecalculateButton = new System.Windows.Forms.Button();
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mStatsPanel = new bc.RouteStatsPanel_t();
            this.mMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.mBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mCheckboxLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mCenterMapButton = new System.Windows.Forms.CheckBox();
            this.mAdvancedViewButton = new System.Windows.Forms.CheckBox();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mRouteStops = new bc.RouteStopsPanel_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theTopLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayoutHack = new System.Windows.Forms.Panel();
            theMessageLabelLayout = new System.Windows.Forms.TableLayoutPanel();
            theTopLayout.SuspendLayout();
            theButtonLayoutHack.SuspendLayout();
            this.mButtonLayout.SuspendLayout();
            theMessageLabelLayout.SuspendLayout();
            this.mStatsLayout.SuspendLayout();
            this.mMessageGroupBox.SuspendLayout();
            this.mBottomLayout.SuspendLayout();
            this.mCheckboxLayout.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTopLayout
            // 
            resources.ApplyResources(theTopLayout, "theTopLayout");
            theTopLayout.Controls.Add(this.mName, 0, 0);
            theTopLayout.Controls.Add(this.mActivityProfilesToolBar, 1, 0);
            theTopLayout.Controls.Add(this.mColor, 3, 0);
            theTopLayout.Controls.Add(this.mTrailToolBar, 2, 0);
            theTopLayout.Name = "theTopLayout";
            // 
            // mName
            // 
            resources.ApplyResources(this.mName, "mName");
            this.mName.Name = "mName";
            this.mToolTip.SetToolTip(this.mName, resources.GetString("mName.ToolTip"));
            // 
            // mActivityProfilesToolBar
            // 
            resources.ApplyResources(this.mActivityProfilesToolBar, "mActivityProfilesToolBar");
            this.mActivityProfilesToolBar.Name = "mActivityProfilesToolBar";
            this.mActivityProfilesToolBar.TabStop = true;
            // 
            // mColor
            // 
            this.mColor.FormattingEnabled = true;
            resources.ApplyResources(this.mColor, "mColor");
            this.mColor.Name = "mColor";
            this.mToolTip.SetToolTip(this.mColor, resources.GetString("mColor.ToolTip"));
            // 
            // mTrailToolBar
            // 
            resources.ApplyResources(this.mTrailToolBar, "mTrailToolBar");
            this.mTrailToolBar.Name = "mTrailToolBar";
            this.mTrailToolBar.TabStop = true;
            // 
            // theButtonLayoutHack
            // 
            resources.ApplyResources(theButtonLayoutHack, "theButtonLayoutHack");
            theButtonLayoutHack.Controls.Add(this.mButtonLayout);
            theButtonLayoutHack.Name = "theButtonLayoutHack";
            // 
            // mButtonLayout
            // 
            resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
            this.mButtonLayout.Controls.Add(this.mPrintButton);
            this.mButtonLayout.Controls.Add(this.mCreateTrackButton);
            this.mButtonLayout.Controls.Add(this.mInvertButton);
            this.mButtonLayout.Controls.Add(this.mOptimizeButton);
            this.mButtonLayout.Controls.Add(this.mRecalculateButton);
            this.mButtonLayout.Name = "mButtonLayout";
            // 
            // mPrintButton
            // 
            resources.ApplyResources(this.mPrintButton, "mPrintButton");
            this.mPrintButton.Name = "mPrintButton";
            this.mPrintButton.UseVisualStyleBackColor = true;
            this.mPrintButton.Click += new System.EventHandler(this.HandlePrintClicked);
            // 
            // mCreateTrackButton
            // 
            resources.ApplyResources(this.mCreateTrackButton, "mCreateTrackButton");
            this.mCreateTrackButton.Name = "mCreateTrackButton";
            this.mCreateTrackButton.UseVisualStyleBackColor = true;
            this.mCreateTrackButton.Click += new System.EventHandler(this.HandleCreateTrackFromClicked);
            // 
            // mInvertButton
            // 
            resources.ApplyResources(this.mInvertButton, "mInvertButton");
            this.mInvertButton.Name = "mInvertButton";
            this.mInvertButton.UseVisualStyleBackColor = true;
            this.mInvertButton.Click += new System.EventHandler(this.HandleInvertClicked);
            // 
            // mOptimizeButton
            // 
            resources.ApplyResources(this.mOptimizeButton, "mOptimizeButton");
            this.mOptimizeButton.Name = "mOptimizeButton";
            this.mOptimizeButton.UseVisualStyleBackColor = true;
            this.mOptimizeButton.Click += new System.EventHandler(this.HandleOptimizeClicked);
            // 
            // mRecalculateButton
            // 
            resources.ApplyResources(this.mRecalculateButton, "mRecalculateButton");
            this.mRecalculateButton.Name = "mRecalculateButton";
            this.mRecalculateButton.UseVisualStyleBackColor = true;
            this.mRecalculateButton.Click += new System.EventHandler(this.HandleRecalculateClicked);
            // 
            // theMessageLabelLayout
            // 
            resources.ApplyResources(theMessageLabelLayout, "mMessageLabelLayout");
            theMessageLabelLayout.Controls.Add(this.mMessageLabel, 0, 0);
            theMessageLabelLayout.Name = "mMessageLabelLayout";
            // 
            // mMessageLabel
            // 
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mMessageLabel.Name = "mMessageLabel";
            this.mMessageLabel.Click += new System.EventHandler(this.HandleSummaryClicked);
            // 
            // mStatsLayout
            // 
            resources.ApplyResources(this.mStatsLayout, "mStatsLayout");
            this.mStatsLayout.Controls.Add(this.mStatsPanel, 0, 0);
            this.mStatsLayout.Controls.Add(this.mMessageGroupBox, 0, 1);
            this.mStatsLayout.Name = "mStatsLayout";
            // 
            // mStatsPanel
            // 
            resources.ApplyResources(this.mStatsPanel, "mStatsPanel");
            this.mStatsPanel.Name = "mStatsPanel";
            // 
            // mMessageGroupBox
            // 
            resources.ApplyResources(this.mMessageGroupBox, "mMessageGroupBox");
            this.mMessageGroupBox.Controls.Add(theMessageLabelLayout);
            this.mMessageGroupBox.Name = "mMessageGroupBox";
            this.mMessageGroupBox.TabStop = false;
            // 
            // mBottomLayout
            // 
            resources.ApplyResources(this.mBottomLayout, "mBottomLayout");
            this.mBottomLayout.Controls.Add(this.mCheckboxLayout, 0, 0);
            this.mBottomLayout.Controls.Add(theButtonLayoutHack, 1, 0);
            this.mBottomLayout.Name = "mBottomLayout";
            this.mBottomLayout.Resize += new System.EventHandler(this.HandleBottomLayoutResize);
            // 
            // mCheckboxLayout
            // 
            resources.ApplyResources(this.mCheckboxLayout, "mCheckboxLayout");
            this.mCheckboxLayout.Controls.Add(this.mCenterMapButton);
            this.mCheckboxLayout.Controls.Add(this.mAdvancedViewButton);
            this.mCheckboxLayout.Name = "mCheckboxLayout";
            // 
            // mCenterMapButton
            // 
            resources.ApplyResources(this.mCenterMapButton, "mCenterMapButton");
            this.mCenterMapButton.Name = "mCenterMapButton";
            this.mCenterMapButton.UseVisualStyleBackColor = true;
            this.mCenterMapButton.Click += new System.EventHandler(this.HandleCenterMapClicked);
            // 
            // mAdvancedViewButton
            // 
            resources.ApplyResources(this.mAdvancedViewButton, "mAdvancedViewButton");
            this.mAdvancedViewButton.Name = "mAdvancedViewButton";
            this.mAdvancedViewButton.UseVisualStyleBackColor = true;
            this.mAdvancedViewButton.Click += new System.EventHandler(this.HandleAdvancedViewButtonClicked);
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mStatsLayout, 0, 1);
            this.mMainLayout.Controls.Add(this.mRouteStops, 0, 2);
            this.mMainLayout.Controls.Add(theTopLayout, 0, 0);
            this.mMainLayout.Controls.Add(this.mBottomLayout, 0, 3);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mRouteStops
            // 
            resources.ApplyResources(this.mRouteStops, "mRouteStops");
            this.mRouteStops.Name = "mRouteStops";
            // 
            // RoutePropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.mMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Name = "RoutePropertiesTab_t";
            theTopLayout.ResumeLayout(false);
            theTopLayout.PerformLayout();
            theButtonLayoutHack.ResumeLayout(false);
            theButtonLayoutHack.PerformLayout();
            this.mButtonLayout.ResumeLayout(false);
            this.mButtonLayout.PerformLayout();
            theMessageLabelLayout.ResumeLayout(false);
            theMessageLabelLayout.PerformLayout();
            this.mStatsLayout.ResumeLayout(false);
            this.mStatsLayout.PerformLayout();
            this.mMessageGroupBox.ResumeLayout(false);
            this.mMessageGroupBox.PerformLayout();
            this.mBottomLayout.ResumeLayout(false);
            this.mBottomLayout.PerformLayout();
            this.mCheckboxLayout.ResumeLayout(false);
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mMainLayout;
        private NativeInterop.PropertiesTextBox_t mName;
        private bc.ActivityProfilesRouteToolBar_t mActivityProfilesToolBar;
        private bc.RouteTrailToolBar_t mTrailToolBar;
        private NativeInterop.ColorComboBox_t mColor;
        private System.Windows.Forms.TableLayoutPanel mStatsLayout;
        private bc.RouteStatsPanel_t mStatsPanel;
        private System.Windows.Forms.GroupBox mMessageGroupBox;
        private System.Windows.Forms.Label mMessageLabel;
        private bc.RouteStopsPanel_t mRouteStops;
        private System.Windows.Forms.TableLayoutPanel mBottomLayout;
        private System.Windows.Forms.FlowLayoutPanel mCheckboxLayout;
        private System.Windows.Forms.CheckBox mCenterMapButton;
        private System.Windows.Forms.CheckBox mAdvancedViewButton;
        private System.Windows.Forms.FlowLayoutPanel mButtonLayout;
        private System.Windows.Forms.Button mRecalculateButton;
        private System.Windows.Forms.Button mOptimizeButton;
        private System.Windows.Forms.Button mInvertButton;
        private System.Windows.Forms.Button mCreateTrackButton;
        private System.Windows.Forms.Button mPrintButton;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
