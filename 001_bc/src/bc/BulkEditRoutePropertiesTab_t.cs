/*
 * A properties tab for editing several routes at once. ShowProperties stores a key for each route,
 * sets which fields can be edited, subscribes to database transaction events, fills the fields and
 * then hooks the field handlers. A colour choice or a links edit is copied onto every route that
 * still resolves. A finished transaction redisplays the fields, and HideProperties undoes
 * ShowProperties in reverse order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    partial class BulkEditRoutePropertiesTab_t : UserControl, PropertiesControlIntf_t
    {
        public unsafe void ShowProperties(IList<RouteTag_t> aRoutes)
        {
            // Keys are kept instead of tags, and Routes() resolves them by name each time it is
            // used. Clearing first makes a repeated call replace the set rather than add to it.
            mRoutes.Clear();

            foreach (RouteTag_t route in aRoutes)
            {
                mRoutes.Add(UserDataKeyFactory_t.CreateKey(route));
            }

            // Without edit rights the colour box and toolbar are disabled and the links box is
            // read-only, so the handlers receive no user changes.
            bool canModify = Module1.GetUserDataEditor().CanModifyData();
            mActivityProfilesToolBar.Enabled = canModify;
            mColor.Enabled = canModify;
            mLinksControl.ReadOnly = !canModify;

            // This subscription is removed only by the matching -= in HideProperties, so each
            // ShowProperties should be paired with one HideProperties.
            Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            mActivityProfilesToolBar.DisplayActivityProfile(mRoutes);

            // The fields are filled before Register, so setting the colour and links here does not
            // fire the handlers and write the same values back onto the routes.
            PopulateRouteData();

            Register();
        }

        public virtual unsafe void HideProperties()
        {
            Unregister();
            mActivityProfilesToolBar.HideActivityProfile();

            Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            mRoutes.Clear();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager StringResources = new System.ComponentModel.ComponentResourceManager(typeof(BulkEditRoutePropertiesTab_t));
            this.mName = new NativeInterop.PropertiesTextBox_t();
            this.mColor = new NativeInterop.ColorComboBox_t();
            this.mActivityProfilesToolBar = new bc.ActivityProfilesBulkRouteToolBar_t();
            this.mLinksControl = new bc.LinksControl_t();
            this.mJoinRoutesButton = new System.Windows.Forms.Button();
            this.mStatsPanel = new bc.RouteStatsPanel_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theTopLayout;
            System.Windows.Forms.TableLayoutPanel theBottomLayout;
            System.Windows.Forms.TableLayoutPanel mStatsLayout;
            System.Windows.Forms.Label theLinksLabel;
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theTopLayout = new System.Windows.Forms.TableLayoutPanel();
            theBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            mStatsLayout = new System.Windows.Forms.TableLayoutPanel();
            theLinksLabel = new System.Windows.Forms.Label();
            theTopLayout.SuspendLayout();
            theBottomLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            mStatsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTopLayout
            // 
            StringResources.ApplyResources(theTopLayout, "theTopLayout");
            theTopLayout.Controls.Add(this.mName, 0, 0);
            theTopLayout.Controls.Add(this.mColor, 2, 0);
            theTopLayout.Controls.Add(this.mActivityProfilesToolBar, 1, 0);
            theTopLayout.Name = "theTopLayout";
            // 
            // mName
            // 
            StringResources.ApplyResources(this.mName, "mName");
            this.mName.Name = "mName";
            this.mToolTip.SetToolTip(this.mName, StringResources.GetString("mName.ToolTip"));
            // 
            // mColor
            // 
            StringResources.ApplyResources(this.mColor, "mColor");
            this.mColor.FormattingEnabled = true;
            this.mColor.Name = "mColor";
            this.mToolTip.SetToolTip(this.mColor, StringResources.GetString("mColor.ToolTip"));
            // 
            // mActivityProfilesToolBar
            // 
            StringResources.ApplyResources(this.mActivityProfilesToolBar, "mActivityProfilesToolBar");
            this.mActivityProfilesToolBar.Name = "mActivityProfilesToolBar";
            this.mActivityProfilesToolBar.TabStop = true;
            // 
            // theBottomLayout
            // 
            StringResources.ApplyResources(theBottomLayout, "theBottomLayout");
            theBottomLayout.Controls.Add(theLinksLabel, 0, 0);
            theBottomLayout.Controls.Add(this.mLinksControl, 1, 0);
            theBottomLayout.Controls.Add(this.mJoinRoutesButton, 1, 1);
            theBottomLayout.Name = "theBottomLayout";
            // 
            // theLinksLabel
            // 
            StringResources.ApplyResources(theLinksLabel, "theLinksLabel");
            theLinksLabel.Name = "theLinksLabel";
            // 
            // mLinksControl
            // 
            StringResources.ApplyResources(this.mLinksControl, "mLinksControl");
            this.mLinksControl.Name = "mLinksControl";
            // 
            // mJoinRoutesButton
            // 
            StringResources.ApplyResources(this.mJoinRoutesButton, "mJoinRoutesButton");
            this.mJoinRoutesButton.Name = "mJoinRoutesButton";
            this.mJoinRoutesButton.UseVisualStyleBackColor = true;
            this.mJoinRoutesButton.Click += new System.EventHandler(this.HandleJoinSelectedRoutesPressed);
            // 
            // theMainLayout
            // 
            StringResources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theTopLayout, 0, 0);
            theMainLayout.Controls.Add(theBottomLayout, 0, 2);
            theMainLayout.Controls.Add(mStatsLayout, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // mStatsLayout
            // 
            StringResources.ApplyResources(mStatsLayout, "mStatsLayout");
            mStatsLayout.Controls.Add(this.mStatsPanel, 0, 0);
            mStatsLayout.Name = "mStatsLayout";
            // 
            // mStatsPanel
            // 
            StringResources.ApplyResources(this.mStatsPanel, "mStatsPanel");
            this.mStatsPanel.Name = "mStatsPanel";
            // 
            // BulkEditRoutePropertiesTab_t
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(theMainLayout);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            StringResources.ApplyResources(this, "$this");
            this.Name = "BulkEditRoutePropertiesTab_t";
            theTopLayout.ResumeLayout(false);
            theTopLayout.PerformLayout();
            theBottomLayout.ResumeLayout(false);
            theBottomLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            mStatsLayout.ResumeLayout(false);
            mStatsLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public BulkEditRoutePropertiesTab_t()
        {
            // The list must exist before InitializeComponent and before any ShowProperties call
            // clears it.
            mRoutes = new List<UserDataKey_t>();
            InitializeComponent();
        }

        /// <summary>The tags of the routes shown; keys whose route is gone are skipped.</summary>
        private List<RouteTag_t> Routes()
        {
            List<RouteTag_t> routes = new List<RouteTag_t>();
            foreach (UserDataKey_t key in mRoutes)
            {
                RouteTag_t route = RouteTag_t.Route(key.Name);
                if (route != null)
                {
                    routes.Add(route);
                }
            }
            return routes;
        }

        /// <summary>
        /// Shows the names, and the colour and links only where all routes share them.
        /// </summary>
        private void PopulateRouteData()
        {
            List<RouteTag_t> routes = Routes();
            // For routes named "A" and "B" this shows "A, B". With no routes it shows an empty
            // string.
            mName.Text = string.Join(", ", routes.ConvertAll(route => route.Name).ToArray());
            // With an index of -1 no colour is shown when the routes differ, and
            // HandleColorSelectedIndexChanged writes nothing.
            mColor.SelectedIndex = -1;
            if (routes.Count > 0 && routes.TrueForAll(route => route.Color == routes[0].Color))
            {
                mColor.Color = routes[0].Color;
            }
            // Each route's links are compared as one newline-joined string. So [x, y] matches [x,
            // y] but not [y, x]. With no routes the box gets an empty list.
            bool sameLinks = routes.Count > 0 && routes.TrueForAll(route => string.Join("\n", route.Links.ToArray()) == string.Join("\n", routes[0].Links.ToArray()));
            mLinksControl.Links = sameLinks ? new List<string>(routes[0].Links) : new List<string>();
        }

        private void HandleLinksChanged(object sender, EventArgs e)
        {
            // Each item's update redisplays the page, emptying the box: the links are read once, first.
            List<string> links = new List<string>(mLinksControl.Links);
            foreach (RouteTag_t route in Routes())
            {
                // Each route gets its own copy of the list rather than a shared one.
                route.Links = new List<string>(links);
            }
        }

        private void HandleColorSelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no colour is chosen, as after PopulateRouteData with mixed colours, and
            // then no route is changed.
            if (mColor.SelectedIndex != -1)
            {
                var color = mColor.Color;
                foreach (RouteTag_t route in Routes())
                {
                    route.Color = color;
                }
            }
        }

        private void Redisplay()
        {
            // The handlers are unhooked while the fields are refilled, so the refresh is not
            // written back to the routes as an edit.
            Unregister();
            PopulateRouteData();
            Register();
        }

        private void Register()
        {
            mLinksControl.LinksChanged += new EventHandler(HandleLinksChanged);
            mColor.SelectedIndexChanged += new EventHandler(HandleColorSelectedIndexChanged);
        }

        private void Unregister()
        {
            mLinksControl.LinksChanged -= new EventHandler(HandleLinksChanged);
            mColor.SelectedIndexChanged -= new EventHandler(HandleColorSelectedIndexChanged);
        }

        private unsafe void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
        {
            // Redisplays only when bit 1 of the first int in the change record is set and at least
            // one route key is held.
            if (((*(int*)aTableChanges >> 1) & 1) != 0 &&
                mRoutes.Count > 0)
            {
                Redisplay();
            }
        }

        private unsafe void HandleJoinSelectedRoutesPressed(object sender, EventArgs e)
        {
            // Joins the routes in the current selection, not the ones held in mRoutes.
            Module1.GetUserDataEditor().JoinRoutes(Module1.GetSelection().Rtes());
        }

        protected override void Dispose(bool aDisposing)
        {
            // The components container is released first, and the finally block makes sure the
            // base class is disposed even if that fails.
            if (aDisposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(aDisposing);
                }
            }
            else
            {
                base.Dispose(aDisposing);
            }
        }

        private PropertiesTextBox_t mName;
        private ColorComboBox_t mColor;
        private LinksControl_t mLinksControl;
        private System.ComponentModel.IContainer components;
        private IList<UserDataKey_t> mRoutes;
        private ToolTip mToolTip;
        private Button mJoinRoutesButton;
        private RouteStatsPanel_t mStatsPanel;
        private ActivityProfilesBulkRouteToolBar_t mActivityProfilesToolBar;
    }
}
