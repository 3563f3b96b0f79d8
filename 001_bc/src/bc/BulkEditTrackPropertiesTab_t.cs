/*
 * A WinForms panel shows several tracks at once and applies colour and link edits to each of them.
 * ShowProperties keeps a key per track, sets what may be edited, subscribes to units and
 * transaction events, fills the controls and then hooks the edit handlers. HideProperties reverses
 * the subscriptions and empties the key list. Refills always run with the edit handlers unhooked,
 * so values set by code are not written back to the tracks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
using Standard;

namespace bc
{
    partial class BulkEditTrackPropertiesTab_t : UserControl, PropertiesControlIntf_t
    {
        IContainer components;
        /// <summary>
        /// Keys are kept instead of tags, and Tracks() looks each one up by name on every use, so
        /// tracks deleted since selection drop out.
        /// </summary>
        IList<UserDataKey_t> mTracks = new List<UserDataKey_t>();
        ColorComboBox_t mColor;
        LinksControl_t mLinksControl;
        PropertiesTextBox_t mName;
        ToolTip mToolTip;
        Button mJoinTracksButton;
        TrackStatsPanel_t mStatsPanel;

        public BulkEditTrackPropertiesTab_t()
        {
            InitializeComponent();
        }

        public unsafe void ShowProperties(IList<TrackTag_t> aTracks)
        {
            mTracks.Clear();
            foreach (TrackTag_t Track in aTracks)
            {
                mTracks.Add(UserDataKeyFactory_t.CreateKey(Track));
            }
            // The name box lists several comma-joined names, so it stays read-only even when
            // editing is allowed.
            mName.ReadOnly = true;
            bool CanModifyData = Module1.GetUserDataEditor().CanModifyData();
            mColor.Enabled = CanModifyData;
            mLinksControl.ReadOnly = !CanModifyData;
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += this.HandleTransactionComplete;
            // The controls are filled before Register hooks the handlers, so setting them here
            // cannot write the shown values back to every track.
            PopulateTrackData();
            Register();
        }

        public virtual unsafe void HideProperties()
        {
            Unregister();
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
            Module1.GetSelection().DatabaseEvents().TransactionComplete -= this.HandleTransactionComplete;
            mTracks.Clear();
        }

        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulkEditTrackPropertiesTab_t));
            mName = new PropertiesTextBox_t();
            mColor = new ColorComboBox_t();
            mLinksControl = new LinksControl_t();
            mStatsPanel = new TrackStatsPanel_t();
            mJoinTracksButton = new Button();
            mToolTip = new ToolTip(components);
            TableLayoutPanel theTopLayout = new TableLayoutPanel();
            TableLayoutPanel theBottomLayout = new TableLayoutPanel();
            Label theLinksLabel = new Label();
            TableLayoutPanel theMainLayout = new TableLayoutPanel();
            theTopLayout.SuspendLayout();
            theBottomLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTopLayout
            // 
            resources.ApplyResources(theTopLayout, "theTopLayout");
            theTopLayout.Controls.Add(mName, 0, 0);
            theTopLayout.Controls.Add(mColor, 1, 0);
            theTopLayout.Name = "theTopLayout";
            // 
            // mName
            // 
            resources.ApplyResources(mName, "mName");
            mName.Name = "mName";
            mToolTip.SetToolTip(mName, resources.GetString("mName.ToolTip"));
            // 
            // mColor
            // 
            resources.ApplyResources(mColor, "mColor");
            mColor.FormattingEnabled = true;
            mColor.Name = "mColor";
            mToolTip.SetToolTip(mColor, resources.GetString("mColor.ToolTip"));
            // 
            // theBottomLayout
            // 
            resources.ApplyResources(theBottomLayout, "theBottomLayout");
            theBottomLayout.Controls.Add(theLinksLabel, 0, 0);
            theBottomLayout.Controls.Add(mLinksControl, 1, 0);
            theBottomLayout.Name = "theBottomLayout";
            // 
            // theLinksLabel
            // 
            resources.ApplyResources(theLinksLabel, "theLinksLabel");
            theLinksLabel.Name = "theLinksLabel";
            // 
            // mLinksControl
            // 
            resources.ApplyResources(mLinksControl, "mLinksControl");
            mLinksControl.Name = "mLinksControl";
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theTopLayout, 0, 0);
            theMainLayout.Controls.Add(theBottomLayout, 0, 3);
            theMainLayout.Controls.Add(mStatsPanel, 0, 1);
            theMainLayout.Controls.Add(mJoinTracksButton, 0, 4);
            theMainLayout.Name = "theMainLayout";
            // 
            // mStatsPanel
            // 
            resources.ApplyResources(mStatsPanel, "mStatsPanel");
            mStatsPanel.Name = "mStatsPanel";
            // 
            // mJoinTracksButton
            // 
            resources.ApplyResources(mJoinTracksButton, "mJoinTracksButton");
            mJoinTracksButton.Name = "mJoinTracksButton";
            mJoinTracksButton.UseVisualStyleBackColor = true;
            mJoinTracksButton.Click += HandleJoinSelectedTracksPressed;
            // 
            // BulkEditTrackPropertiesTab_t
            // 
            this.BackColor = SystemColors.ControlLightLight;
            this.Controls.Add(theMainLayout);
            this.Cursor = Cursors.Arrow;
            resources.ApplyResources(this, "$this");
            this.Name = "BulkEditTrackPropertiesTab_t";
            theTopLayout.ResumeLayout(false);
            theTopLayout.PerformLayout();
            theBottomLayout.ResumeLayout(false);
            theBottomLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>The tags of the tracks shown; keys whose track is gone are skipped.</summary>
        List<TrackTag_t> Tracks()
        {
            List<TrackTag_t> tracks = new List<TrackTag_t>();
            foreach (UserDataKey_t key in mTracks)
            {
                TrackTag_t track = TrackTag_t.Track(key.Name);
                if (track != null)
                {
                    tracks.Add(track);
                }
            }
            return tracks;
        }

        /// <summary>
        /// Shows the names, and the colour and links only where all tracks share them.
        /// </summary>
        void PopulateTrackData()
        {
            List<TrackTag_t> tracks = Tracks();
            mName.Text = string.Join(", ", tracks.ConvertAll(track => track.Name).ToArray());
            // The colour is reset first, so mixed colours leave it blank: for one red and one blue
            // track the index stays -1.
            mColor.SelectedIndex = -1;
            if (tracks.Count > 0 && tracks.TrueForAll(track => track.Color == tracks[0].Color))
            {
                mColor.Color = tracks[0].Color;
            }
            // Link lists are compared as newline-joined text, so [a, b] matches [a, b] but not [b,
            // a]; with no tracks an empty list is shown.
            bool sameLinks = tracks.Count > 0 && tracks.TrueForAll(track => string.Join("\n", track.Links.ToArray()) == string.Join("\n", tracks[0].Links.ToArray()));
            mLinksControl.Links = sameLinks ? new List<string>(tracks[0].Links) : new List<string>();
        }

        void HandleLinksChanged(object sender, EventArgs e)
        {
            // Each item's update redisplays the page, emptying the box: the links are read once, first.
            List<string> links = new List<string>(mLinksControl.Links);
            foreach (TrackTag_t track in Tracks())
            {
                track.Links = new List<string>(links);
            }
        }

        void HandleColorSelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no colour is chosen, so nothing is written.
            if (mColor.SelectedIndex != -1)
            {
                var color = mColor.Color;
                foreach (TrackTag_t track in Tracks())
                {
                    track.Color = color;
                }
            }
        }

        void ReleaseManagedResources()
        {
            // Removing the event subscriptions stops the units and database events from calling
            // back into a disposed control.
            HideProperties();
            if (components != null)
            {
                components.Dispose();
            }
        }

        void Redisplay()
        {
            // Unhooking around the refill keeps the refreshed values from being applied to the
            // tracks as edits.
            Unregister();
            PopulateTrackData();
            Register();
        }

        void Register()
        {
            mLinksControl.LinksChanged += HandleLinksChanged;
            mColor.SelectedIndexChanged += HandleColorSelectedIndexChanged;
        }

        void Unregister()
        {
            mLinksControl.LinksChanged -= HandleLinksChanged;
            mColor.SelectedIndexChanged -= HandleColorSelectedIndexChanged;
        }

        unsafe void HandleTransactionComplete(TableChanges* aTableChanges)
        {
            // The panel refreshes only when bit 2 of the first int in the change record is set and
            // tracks are shown.
            if ((*(int*)aTableChanges >> 2 & 1) != 0)
            {
                if (mTracks.Count > 0)
                {
                    Redisplay();
                }
            }
        }

        void HandleUnitsUpdated()
        {
            Redisplay();
        }

        unsafe void HandleJoinSelectedTracksPressed(object sender, EventArgs e)
        {
            // The join acts on the current selection, not on the keys stored in mTracks.
            Module1.GetUserDataEditor().JoinTracks(Module1.GetSelection().Trks());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // The base disposal runs even if releasing the subscriptions throws.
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
