/*
 * Shows one track's properties in a user control: a name box bound to the track, a colour combo
 * kept in step with the track in both directions, a statistics panel, the point list, and buttons
 * that pass their actions to the user data editor or the adventure editor. ShowProperties attaches
 * handlers and bindings for a track. HideProperties removes them and clears the track, so the two
 * are meant to be called in pairs. Statistics are refreshed lazily. Events set
 * mHasPendingStatsChanges, and the drawing happens only while the hosting tab page is visible, or
 * when that page next changes visibility. mIgnoreUpdates stops a colour change from bouncing back
 * and forth between the combo and the track.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using NativeInterop;

namespace bc 
{
    partial class TrackPropertiesTab_t : UserControl, PropertiesControlIntf_t
    {
        private IContainer components;
        private PropertiesTextBox_t mName;
        private ColorComboBox_t mColor;
        private TableLayoutPanel mStatsLayout;
        private TrackStatsPanel_t mStatsPanel;
        private GroupBox mMessageGroupBox;
        private Label mMessageLabel;
        private TrackPointsList_t mTrackPoints;
        private TableLayoutPanel mBottomLayout;
        private FlowLayoutPanel mCheckboxLayout;
        private CheckBox mCenterMapButton;
        private FlowLayoutPanel mButtonLayout;
        private Button mInvertButton;
        private Button mFilterButton;
        private Button mCreateRouteButton;
        private Button mCreateAdventureButton;
        private Button mPrintButton;
        private ToolTip mToolTip;
        /// <summary>
        /// The track on show; null before the first ShowProperties and after HideProperties, so
        /// handlers test it before use.
        /// </summary>
        TrackTag_t mTrack = null;
        /// <summary>
        /// Set while one colour handler writes, so the change event that write raises is ignored by
        /// the other handler instead of being written back.
        /// </summary>
        Boolean mIgnoreUpdates = false;
        /// <summary>
        /// The TabPage parent whose VisibleChanged is subscribed; null when the parent is not a
        /// TabPage, and then statistics update without any visibility check.
        /// </summary>
        TabPage mTabPage;
        /// <summary>
        /// True while the statistics panel does not reflect the track; only UpdateTrackStats clears
        /// it after drawing, apart from HideProperties.
        /// </summary>
        Boolean mHasPendingStatsChanges = false;

        public TrackPropertiesTab_t()
        {
            InitializeComponent();
            Initialize();
        }
    
        /// <summary>
        /// The centre-map box starts from the saved option, and the panel follows the tab page
        /// that hosts it.
        /// </summary>
        private void Initialize()
        {
            mCenterMapButton.Checked = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
            mTrackPoints.AutoCenterMap = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
            ParentChanged += HandleParentChanged;
        }

        /// <summary>
        /// HideProperties runs first so the point list, the units singleton and the track drop
        /// their references to this control's handlers before it is disposed.
        /// </summary>
        private void ReleaseResources()
        {
            HideProperties();
            ParentChanged -= HandleParentChanged;
            if (mTabPage != null)
            {
                mTabPage.VisibleChanged -= HandleParentVisibleChanged;
                mTabPage = null;
            }
        }

        /// <summary>
        /// Handlers are added with +=, so this expects HideProperties to have run since the
        /// previous call. Editability is read only here, so a change in permission shows up only on
        /// the next call.
        /// </summary>
        public void ShowProperties(TrackTag_t aTrkTag)
        {
            mHasPendingStatsChanges = true;
            mTrack = aTrkTag;
            bool editable = Module1.GetUserDataEditor().CanModifyData();

            mName.ReadOnly = !editable;
            mColor.Enabled = editable;
            mTrackPoints.ReadOnly = !editable;
            mInvertButton.Enabled = editable;
            mFilterButton.Enabled = editable;
            mCreateRouteButton.Enabled = editable;
            
            mTrackPoints.UpdateTrackStats += HandleUpdateTrackStats;

            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;

            // Color must be updated before bindings are created so that change
            // event are not attached yet.
            mColor.Color = mTrack.Color;
            mColor.SelectedIndexChanged += HandleColorControlChanged;
            mTrack.ColorChanged += HandleColorDataChanged;

            // With OnValidation, the track's Name is written only when the box validates, and the
            // Parse handler may rewrite the typed text before it is stored.
            Binding data_binding = new Binding("Text", mTrack, "Name", true, DataSourceUpdateMode.OnValidation);
            data_binding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleTrkNameParse;
            mName.DataBindings.Add(data_binding);

            Module1.GetDelayedBinding().Register(mName);
            
            mTrackPoints.ShowProperties();
        }
        
        public virtual void HideProperties()
        {
            mTrackPoints.UpdateTrackStats -= HandleUpdateTrackStats;

            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;

            mColor.SelectedIndexChanged -= HandleColorControlChanged;

            // HideProperties can run from Dispose before any track was shown, hence the null
            // check.
            if (mTrack != null)
            {
                mTrack.ColorChanged -= HandleColorDataChanged;
            }

            Module1.GetDelayedBinding().Unregister(mName);
            mName.DataBindings.Clear();
            mTrackPoints.DataBindings.Clear();
            mTrackPoints.HideProperties();
            mTrack = null;
            mHasPendingStatsChanges = false;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.TrackPropertiesTab_t));
            this.mName = new NativeInterop.PropertiesTextBox_t();
            this.mColor = new NativeInterop.ColorComboBox_t();
            this.mTrackPoints = new bc.TrackPointsList_t();
            this.mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mStatsPanel = new bc.TrackStatsPanel_t();
            this.mBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mPrintButton = new System.Windows.Forms.Button();
            this.mCreateAdventureButton = new System.Windows.Forms.Button();
            this.mCreateRouteButton = new System.Windows.Forms.Button();
            this.mInvertButton = new System.Windows.Forms.Button();
            this.mFilterButton = new System.Windows.Forms.Button();
            this.mCheckboxLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mCenterMapButton = new System.Windows.Forms.CheckBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel _theTopLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theMessageLabelLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Panel _theButtonLayoutHack = new System.Windows.Forms.Panel();
            _theTopLayout.SuspendLayout();
            _theMainLayout.SuspendLayout();
            this.mStatsLayout.SuspendLayout();
            this.mMessageGroupBox.SuspendLayout();
            _theMessageLabelLayout.SuspendLayout();
            this.mBottomLayout.SuspendLayout();
            _theButtonLayoutHack.SuspendLayout();
            this.mButtonLayout.SuspendLayout();
            this.mCheckboxLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTopLayout
            // 
            resources.ApplyResources(_theTopLayout, "theTopLayout");
            _theTopLayout.Controls.Add(this.mName, 0, 0);
            _theTopLayout.Controls.Add(this.mColor, 1, 0);
            _theTopLayout.Name = "theTopLayout";
            // 
            // mName
            // 
            resources.ApplyResources(this.mName, "mName");
            this.mName.Name = "mName";
            this.mToolTip.SetToolTip(this.mName, resources.GetString("mName.ToolTip"));
            // 
            // mColor
            // 
            resources.ApplyResources(this.mColor, "mColor");
            this.mColor.FormattingEnabled = true;
            this.mColor.Name = "mColor";
            this.mToolTip.SetToolTip(this.mColor, resources.GetString("mColor.ToolTip"));
            // 
            // theMainLayout
            // 
            resources.ApplyResources(_theMainLayout, "theMainLayout");
            _theMainLayout.Controls.Add(this.mTrackPoints, 0, 2);
            _theMainLayout.Controls.Add(_theTopLayout, 0, 0);
            _theMainLayout.Controls.Add(this.mStatsLayout, 0, 1);
            _theMainLayout.Controls.Add(this.mBottomLayout, 0, 3);
            _theMainLayout.Name = "theMainLayout";
            // 
            // mTrackPoints
            // 
            resources.ApplyResources(this.mTrackPoints, "mTrackPoints");
            this.mTrackPoints.Name = "mTrackPoints";
            this.mTrackPoints.UseCompatibleStateImageBehavior = false;
            // 
            // mStatsLayout
            // 
            resources.ApplyResources(this.mStatsLayout, "mStatsLayout");
            this.mStatsLayout.Controls.Add(this.mMessageGroupBox, 0, 1);
            this.mStatsLayout.Controls.Add(this.mStatsPanel, 0, 0);
            this.mStatsLayout.Name = "mStatsLayout";
            // 
            // mMessageGroupBox
            // 
            resources.ApplyResources(this.mMessageGroupBox, "mMessageGroupBox");
            this.mMessageGroupBox.Controls.Add(_theMessageLabelLayout);
            this.mMessageGroupBox.Name = "mMessageGroupBox";
            this.mMessageGroupBox.TabStop = false;
            // 
            // theMessageLabelLayout
            // 
            resources.ApplyResources(_theMessageLabelLayout, "theMessageLabelLayout");
            _theMessageLabelLayout.Controls.Add(this.mMessageLabel, 0, 0);
            _theMessageLabelLayout.Name = "theMessageLabelLayout";
            // 
            // mMessageLabel
            // 
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mMessageLabel.Name = "mMessageLabel";
            this.mMessageLabel.Click += new System.EventHandler(this.HandleTrackStatsMessageLabelClick);
            // 
            // mStatsPanel
            // 
            resources.ApplyResources(this.mStatsPanel, "mStatsPanel");
            this.mStatsPanel.Name = "mStatsPanel";
            // 
            // mBottomLayout
            // 
            resources.ApplyResources(this.mBottomLayout, "mBottomLayout");
            this.mBottomLayout.Controls.Add(_theButtonLayoutHack, 1, 0);
            this.mBottomLayout.Controls.Add(this.mCheckboxLayout, 0, 0);
            this.mBottomLayout.Name = "mBottomLayout";
            this.mBottomLayout.Resize += new System.EventHandler(this.HandleBottomLayoutResize);
            // 
            // theButtonLayoutHack
            // 
            resources.ApplyResources(_theButtonLayoutHack, "theButtonLayoutHack");
            _theButtonLayoutHack.Controls.Add(this.mButtonLayout);
            _theButtonLayoutHack.Name = "theButtonLayoutHack";
            // 
            // mButtonLayout
            // 
            resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
            this.mButtonLayout.Controls.Add(this.mPrintButton);
            this.mButtonLayout.Controls.Add(this.mCreateAdventureButton);
            this.mButtonLayout.Controls.Add(this.mCreateRouteButton);
            this.mButtonLayout.Controls.Add(this.mInvertButton);
            this.mButtonLayout.Controls.Add(this.mFilterButton);
            this.mButtonLayout.Name = "mButtonLayout";
            // 
            // mPrintButton
            // 
            resources.ApplyResources(this.mPrintButton, "mPrintButton");
            this.mPrintButton.Name = "mPrintButton";
            this.mPrintButton.UseVisualStyleBackColor = true;
            this.mPrintButton.Click += new System.EventHandler(this.HandlePrintClicked);
            // 
            // mCreateAdventureButton
            // 
            resources.ApplyResources(this.mCreateAdventureButton, "mCreateAdventureButton");
            this.mCreateAdventureButton.Name = "mCreateAdventureButton";
            this.mCreateAdventureButton.UseVisualStyleBackColor = true;
            this.mCreateAdventureButton.Click += new System.EventHandler(this.HandleCreateAdventureClick);
            // 
            // mCreateRouteButton
            // 
            resources.ApplyResources(this.mCreateRouteButton, "mCreateRouteButton");
            this.mCreateRouteButton.Name = "mCreateRouteButton";
            this.mCreateRouteButton.UseVisualStyleBackColor = true;
            this.mCreateRouteButton.Click += new System.EventHandler(this.HandleCreateRouteClicked);
            // 
            // mInvertButton
            // 
            resources.ApplyResources(this.mInvertButton, "mInvertButton");
            this.mInvertButton.Name = "mInvertButton";
            this.mInvertButton.UseVisualStyleBackColor = true;
            this.mInvertButton.Click += new System.EventHandler(this.HandleInvertClicked);
            // 
            // mFilterButton
            // 
            resources.ApplyResources(this.mFilterButton, "mFilterButton");
            this.mFilterButton.Name = "mFilterButton";
            this.mFilterButton.UseVisualStyleBackColor = true;
            this.mFilterButton.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mCheckboxLayout
            // 
            resources.ApplyResources(this.mCheckboxLayout, "mCheckboxLayout");
            this.mCheckboxLayout.Controls.Add(this.mCenterMapButton);
            this.mCheckboxLayout.Name = "mCheckboxLayout";
            // 
            // mCenterMapButton
            // 
            resources.ApplyResources(this.mCenterMapButton, "mCenterMapButton");
            this.mCenterMapButton.Name = "mCenterMapButton";
            this.mCenterMapButton.UseVisualStyleBackColor = true;
            this.mCenterMapButton.Click += new System.EventHandler(this.HandleCenterMapClicked);
            // 
            // TrackPropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(_theMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Name = "TrackPropertiesTab_t";
            _theTopLayout.ResumeLayout(false);
            _theTopLayout.PerformLayout();
            _theMainLayout.ResumeLayout(false);
            _theMainLayout.PerformLayout();
            this.mStatsLayout.ResumeLayout(false);
            this.mStatsLayout.PerformLayout();
            this.mMessageGroupBox.ResumeLayout(false);
            this.mMessageGroupBox.PerformLayout();
            _theMessageLabelLayout.ResumeLayout(false);
            _theMessageLabelLayout.PerformLayout();
            this.mBottomLayout.ResumeLayout(false);
            this.mBottomLayout.PerformLayout();
            _theButtonLayoutHack.ResumeLayout(false);
            _theButtonLayoutHack.PerformLayout();
            this.mButtonLayout.ResumeLayout(false);
            this.mButtonLayout.PerformLayout();
            this.mCheckboxLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Moves the VisibleChanged subscription from the old tab page to the new parent, so at
        /// most one page holds this handler.
        /// </summary>
        void HandleParentChanged(Object aSender, EventArgs aArgs)
        {
            if (mTabPage != null)
            {
                mTabPage.VisibleChanged -= HandleParentVisibleChanged;
                mTabPage = null;
            }

            TabPage tab_page = Parent as TabPage;
            mTabPage = tab_page;
            if (tab_page != null)
            {
                mTabPage.VisibleChanged += HandleParentVisibleChanged;
            }
        }

        /// <summary>
        /// Catches up stale statistics when the page is shown; if the page has just been hidden,
        /// UpdateTrackStatsAndLayout returns without drawing.
        /// </summary>
        void HandleParentVisibleChanged(Object aSender, EventArgs aArgs)
        {
            if (mHasPendingStatsChanges)
            {
                UpdateTrackStatsAndLayout();
            }
        }

        /// <summary>
        /// Shows the track's figures once they are stale; the message under them tells that points
        /// are sub-selected.
        /// </summary>
        private void UpdateTrackStats()
        {
            if (!mHasPendingStatsChanges || mTrack == null)
            {
                return;
            }
            mMessageGroupBox.Visible = Module1.GetActiveData().TrackHasSubSelection();
            mStatsPanel.ShowStats(mTrack);
            mHasPendingStatsChanges = false;
        }

        /// <summary>
        /// Updates the figures while the tab is shown (a hidden tab catches up when it is shown)
        /// and lays the panel out once for them.
        /// </summary>
        private void UpdateTrackStatsAndLayout()
        {
            if (mTabPage != null && !mTabPage.Visible)
            {
                return;
            }
            SuspendLayout();
            UpdateTrackStats();
            ResumeLayout(true);
        }

        /// <summary>
        /// Example: the list reports a change while the tab is hidden, so the flag becomes true and
        /// nothing is drawn; when the page is shown, HandleParentVisibleChanged draws once.
        /// </summary>
        private void HandleUpdateTrackStats(object aSender, EventArgs aArgs)
        {
            mHasPendingStatsChanges = true;
            UpdateTrackStatsAndLayout();
        }

        void HandleColorControlChanged(Object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no colour is chosen, and the track keeps its colour.
            if (mColor.SelectedIndex >= 0 && mTrack != null && !mIgnoreUpdates)
            {
                try
                {
                    mIgnoreUpdates = true;
                    mTrack.Color = mColor.Color;
                }
                finally
                {
                    mIgnoreUpdates = false;
                }
            }
        }

        void HandleColorDataChanged(Object sender, EventArgs e)
        {
            if (mTrack != null && !mIgnoreUpdates)
            {
                try
                {
                    mIgnoreUpdates = true;
                    mColor.Color = mTrack.Color;
                }
                finally
                {
                    mIgnoreUpdates = false;
                }
            }
        }

        /// <summary>
        /// Calls UpdateTrackStats directly, so the figures are redrawn even on a hidden tab and
        /// without suspending layout.
        /// </summary>
        void HandleUnitsUpdated()
        {
            mHasPendingStatsChanges = true;
            UpdateTrackStats();
        }

        void HandleCenterMapClicked(object aSender, EventArgs aArgs)
        {
            // Flips the saved option instead of reading the checkbox's Checked state, then passes
            // the new value to the point list.
            Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks = !Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
            mTrackPoints.AutoCenterMap = Module1.GetUserSettings().ApplicationOptions.AutoCenterMapForTracks;
       }

          void HandlePrintClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetUserDataEditor().PrintSelection();
        }

        void HandleInvertClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetUserDataEditor().InvertTrack();
        }

        void HandleFilterClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetUserDataEditor().FilterSelectedTrack();
        }
  
        void HandleCreateRouteClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetUserDataEditor().CreateRouteFromTrack();
        }

        void HandleTrackStatsMessageLabelClick(object sender, EventArgs e)
        {
            mTrackPoints.ClearSelection();
        }

        /// <summary>
        /// Example: a checkbox 120 wide with margins 3 and 3 counts as 126, and five buttons 75
        /// wide count 81 each, for 531 in total; a layout 500 wide is narrower, so wrapping is
        /// turned on.
        /// </summary>
        void HandleBottomLayoutResize(object sender, EventArgs e)
        {
            // determine if the buttons should be placed on a separate row
            int total_width = 0;
            foreach (Control control in mCheckboxLayout.Controls)
            {
                total_width += control.Margin.Left + (control.Margin.Right + control.Width);
            }
            foreach (Control control in mButtonLayout.Controls)
            {
                total_width += control.Margin.Left + (control.Margin.Right + control.Width);
            }
            bool wrap = (mBottomLayout.Width < total_width);
            mCheckboxLayout.WrapContents = wrap;
        }

        private void HandleCreateAdventureClick(object sender, EventArgs e)
        {
            Module1.GetAdventureEditor().CreateAdventureFromActiveTrack();
        }

        /// <summary>
        /// On the disposing path, the finally block runs the base dispose even if releasing throws.
        /// The finalizer path skips ReleaseResources, which touches other managed objects.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseResources();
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
