/*
 * Hosts route directions in a tab page: a stats panel with a message box, a simple and an advanced
 * RouteDirectionsList_t (only the one matching the RoutesAdvancedView setting is visible), and a
 * row of buttons. Display clears any previous route, subscribes to route, settings, units and geo
 * events, and binds the route to the visible list; ClearControl removes those subscriptions and
 * unbinds both lists. The center-map and advanced-view buttons only flip user settings, and the
 * settings' change events then update the buttons and lists, so the controls follow the setting
 * however it changes.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    partial class RouteDirectionsTab_t : NativeInterop.ClearableTabPage_t
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mMainLayout;
        private System.Windows.Forms.TableLayoutPanel mStatsLayout;
        private RouteStatsPanel_t mStatsPanel;
        private System.Windows.Forms.GroupBox mMessageGroupBox;
        private System.Windows.Forms.Label mMessageLabel;
        private RouteDirectionsList_t mRouteDirections;
        private RouteDirectionsList_t mSimpleRouteDirections;
        private System.Windows.Forms.TableLayoutPanel mButtonLayout;
        private System.Windows.Forms.CheckBox mCenterMapButton;
        private System.Windows.Forms.CheckBox mAdvancedViewButton;
        private System.Windows.Forms.ToolTip mToolTip;
        private RouteIntf_t mRoute;

        private bool mIgnoreUpdates = false;

        public RouteDirectionsTab_t()
        {
            // If InitializeComponent or Initialize throws, the finally block disposes the
            // half-built page before the exception leaves the constructor.
            bool lInitializeComponent = false;

            try
            {
                InitializeComponent();
                Initialize();

                // Each list is fixed to one mode, after Initialize has chosen which one is
                // visible.
                mSimpleRouteDirections.Advanced = false;
                mRouteDirections.Advanced = true;

                lInitializeComponent = true;
            }
            finally
            {
                if (lInitializeComponent == false)
                {
                    base.Dispose(true);
                }
            }
        }

        public void Display(RouteIntf_t aRteTag)
        {
            // Clearing first removes the previous route's subscriptions and unbinds both lists
            // before the new route is bound.
            ClearControl();
            mRoute = aRteTag;

            Module1.GetActiveGroup().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
            Module1.GetActiveGroup().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);
            Module1.GetUserSettings().RoutesCenterMapChanged += new UserSettingsEventHandler_t(this.HandleRoutesCenterMapChanged);
            Module1.GetUserSettings().RoutesAdvancedViewChanged += new UserSettingsEventHandler_t(this.HandleRoutesAdvancedViewChanged);
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);

            // Only the list matching the current setting is bound; HandleRoutesAdvancedViewChanged
            // moves the route when the setting changes.
            if (Module1.GetUserSettings().RoutesAdvancedView == true)
            {
                mRouteDirections.ShowProperties(mRoute);
            }
            else
            {
                mSimpleRouteDirections.ShowProperties(mRoute);
            }

            UpdateRouteStats();
        }

        public override void ClearControl()
        {
            // Nothing is removed or unbound while no route is shown.
            if (mRoute != null)
            {
                Module1.GetActiveGroup().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
                Module1.GetActiveGroup().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);
                Module1.GetUserSettings().RoutesCenterMapChanged -= new UserSettingsEventHandler_t(this.HandleRoutesCenterMapChanged);
                Module1.GetUserSettings().RoutesAdvancedViewChanged -= new UserSettingsEventHandler_t(this.HandleRoutesAdvancedViewChanged);
                NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
                Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);

                mRoute = null;
                mRouteDirections.HideProperties();
                mSimpleRouteDirections.HideProperties();
            }
        }

        /// <summary>
        /// Designer layout: the print button and the message label's layout panel are locals rather
        /// than fields, and sizes, text and positions come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteDirectionsTab_t));
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mSimpleRouteDirections = new RouteDirectionsList_t();
            this.mRouteDirections = new RouteDirectionsList_t();
            this.mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mCenterMapButton = new System.Windows.Forms.CheckBox();
            this.mAdvancedViewButton = new System.Windows.Forms.CheckBox();
            this.mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mStatsPanel = new RouteStatsPanel_t();
            this.mMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel mMessageLabelLayout;
            System.Windows.Forms.Button thePrintButton = new Button();
            mMessageLabelLayout = new System.Windows.Forms.TableLayoutPanel();
            mMessageLabelLayout.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.mButtonLayout.SuspendLayout();
            this.mStatsLayout.SuspendLayout();
            this.mMessageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // thePrintButton
            // 
            thePrintButton.Name = "thePrintButton";
            resources.ApplyResources(thePrintButton, "thePrintButton");
            thePrintButton.UseVisualStyleBackColor = true;
            thePrintButton.Click += new System.EventHandler(this.HandlePrintClicked);
            // 
            // mMessageLabelLayout
            // 
            resources.ApplyResources(mMessageLabelLayout, "mMessageLabelLayout");
            mMessageLabelLayout.Controls.Add(this.mMessageLabel, 0, 0);
            mMessageLabelLayout.Name = "mMessageLabelLayout";
            // 
            // mMessageLabel
            // 
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.Name = "mMessageLabel";
            this.mMessageLabel.Click += new System.EventHandler(this.HandleSummaryClicked);
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mSimpleRouteDirections, 0, 1);
            this.mMainLayout.Controls.Add(this.mRouteDirections, 0, 2);
            this.mMainLayout.Controls.Add(this.mButtonLayout, 0, 3);
            this.mMainLayout.Controls.Add(this.mStatsLayout, 0, 0);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mSimpleRouteDirections
            // 
            resources.ApplyResources(this.mSimpleRouteDirections, "mSimpleRouteDirections");
            this.mSimpleRouteDirections.Name = "mSimpleRouteDirections";
            this.mSimpleRouteDirections.UseCompatibleStateImageBehavior = false;
            // 
            // mRouteDirections
            // 
            resources.ApplyResources(this.mRouteDirections, "mRouteDirections");
            this.mRouteDirections.Name = "mRouteDirections";
            this.mRouteDirections.UseCompatibleStateImageBehavior = false;
            // 
            // mButtonLayout
            // 
            resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
            this.mButtonLayout.Controls.Add(thePrintButton, 2, 0);
            this.mButtonLayout.Controls.Add(this.mCenterMapButton, 0, 0);
            this.mButtonLayout.Controls.Add(this.mAdvancedViewButton, 1, 0);
            this.mButtonLayout.Name = "mButtonLayout";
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
            // mStatsLayout
            // 
            resources.ApplyResources(this.mStatsLayout, "mStatsLayout");
            this.mStatsLayout.Controls.Add(this.mStatsPanel, 0, 0);
            this.mStatsLayout.Controls.Add(mMessageGroupBox, 0, 1);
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
            this.mMessageGroupBox.Controls.Add(mMessageLabelLayout);
            this.mMessageGroupBox.Name = "mMessageGroupBox";
            this.mMessageGroupBox.TabStop = false;
            // 
            // RouteDirectionsTab_t
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.mMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this, "$this");
            this.Name = "RouteDirectionsTab_t";
            mMessageLabelLayout.ResumeLayout(false);
            mMessageLabelLayout.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.mButtonLayout.ResumeLayout(false);
            this.mButtonLayout.PerformLayout();
            this.mStatsLayout.ResumeLayout(false);
            this.mStatsLayout.PerformLayout();
            this.mMessageGroupBox.ResumeLayout(false);
            this.mMessageGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private void HandleUnitsUpdated()
        {
            UpdateRouteStats();
        }

        private void HandleGeoSettingsChanged()
        {
            UpdateRouteStats();
        }

        private void HandleRoutesCenterMapChanged()
        {
            mRouteDirections.AutoCenterMap = Module1.GetUserSettings().RoutesCenterMap;
            mSimpleRouteDirections.AutoCenterMap = Module1.GetUserSettings().RoutesCenterMap;
            mCenterMapButton.Checked = Module1.GetUserSettings().RoutesCenterMap;
        }

        private void HandleCenterMapClicked(object aSender, EventArgs aArgs)
        {            
            // Only the setting is flipped; its change event then runs
            // HandleRoutesCenterMapChanged, which updates the checkbox and both lists.
            Module1.GetUserSettings().RoutesCenterMap = !Module1.GetUserSettings().RoutesCenterMap;
        }

        private void HandleAdvancedViewButtonClicked(object sender, System.EventArgs e)
        {
            // Only the setting is flipped; HandleRoutesAdvancedViewChanged updates the button, the
            // lists and the stats.
            Module1.GetUserSettings().RoutesAdvancedView = !Module1.GetUserSettings().RoutesAdvancedView;
        }

        private void HandlePrintClicked(object sender, System.EventArgs e)
        {
            Module1.GetUserDataEditor().PrintSelection();   
        }

        private void HandleActiveRouteSubSelectionChanged()
        {
            UpdateRouteStats();
        }

        private void HandleActiveRouteDataUpdated()
        {
            UpdateRouteStats();
        }

        private void HandleAdvancedViewChanged()
        {
            UpdateRouteStats();
        }

        /// <summary>
        /// The buttons and lists start from the saved settings; the settings events keep them in
        /// step afterwards.
        /// </summary>
        private void Initialize()
        {
            HandleRoutesCenterMapChanged();
            bool lAdvanced = Module1.GetUserSettings().RoutesAdvancedView;
            mAdvancedViewButton.Checked = lAdvanced;
            mRouteDirections.Visible = lAdvanced;
            mSimpleRouteDirections.Visible = !lAdvanced;
        }

        /// <summary>
        /// The shown route moves to the list that matches the new setting.
        /// </summary>
        private void HandleRoutesAdvancedViewChanged()
        {
            bool lAdvanced = Module1.GetUserSettings().RoutesAdvancedView;
            mAdvancedViewButton.Checked = lAdvanced;
            mRouteDirections.Visible = lAdvanced;
            mSimpleRouteDirections.Visible = !lAdvanced;
            if (mRoute != null)
            {
                RouteDirectionsList_t lShown = lAdvanced ? mRouteDirections : mSimpleRouteDirections;
                RouteDirectionsList_t lHidden = lAdvanced ? mSimpleRouteDirections : mRouteDirections;
                // The hidden list is unbound before the shown one is bound, so only the visible
                // list stays subscribed.
                lHidden.HideProperties();
                lShown.ShowProperties(mRoute);
            }
            HandleAdvancedViewChanged();
        }

        /// <summary>
        /// The stats panel shows the route's figures; the message that leads back to the whole route
        /// shows while part of it is selected.
        /// </summary>
        private void UpdateRouteStats()
        {
            // Without a route, the panel and message box keep their current state.
            if (mRoute == null)
            {
                return;
            }
            mStatsPanel.ShowRoute(mRoute);
            mMessageGroupBox.Visible = Module1.GetActiveGroup().RouteHasSubSelection();
        }

        private void ReleaseResources()
        {
            ClearControl();
        }

        private void HandleSummaryClicked(object sender, EventArgs e)
        {
            // Clicking the message returns to the whole route by clearing the active route's
            // sub-selection.
            Module1.GetActiveGroup().ClearRouteSubSelection();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // ReleaseResources clears the subscriptions first; the finally block disposes the
                // base even if that throws.
                try
                {
                    ReleaseResources();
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
