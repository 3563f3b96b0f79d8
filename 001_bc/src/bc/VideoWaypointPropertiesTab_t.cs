/*
 * Shows a video waypoint's properties. It hands its own controls to WaypointPropertiesTabBase_t
 * through the overridden properties and adds a browser pane that plays the waypoint's video.
 * ShowProperties lets the base fill the fields and then writes an HTML page with an iframe
 * pointing at VideoUrl. On PageManager_t's TabDisplayChanged, the page is rebuilt if the tab has a
 * parent and is visible; otherwise the pane goes to about:blank.
 */
using System;
using System.Windows.Forms;
using NativeInterop;
using System.ComponentModel;

namespace bc
{
    partial class VideoWaypointPropertiesTab_t : WaypointPropertiesTabBase_t
    {
        WaypointTag_t mWaypoint = null;
        private IContainer components;
        private ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private PropertiesTextBox_t mNameText;
        private PropertiesTextBox_t mPosition;
        private Label mPositionPreviewLabel;
        private ToolTip mToolTip;
        private FlowLayoutPanel mOuterLayout;
        private Label mDate;
        private Label mDateCreated;
        private Label mDateLabel;
        private Label mDateCreatedLabel;
        private WebBrowser mVideoPane;

        /// <summary>
        /// Called from Dispose so that the PageManager_t singleton no longer holds this control
        /// through its handler.
        /// </summary>
        private void ReleaseResources()
        {
            Singleton_t<PageManager_t>.Instance.TabDisplayChanged -= HandleTabDisplayChanged;
        }

        /// <summary>
        /// Going to about:blank when the tab is hidden or unparented replaces the embedded frame,
        /// and showing it again builds the frame anew.
        /// </summary>
        private void HandleTabDisplayChanged(Object sender, EventArgs aArgs)
        {
            if ((this.Parent != null) && this.Visible)
            {
                SetYoutubeEmbedHtml();
            }
            else
            {
                mVideoPane.Navigate("about:blank");
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.VideoWaypointPropertiesTab_t));
            this.mNameText = new NativeInterop.PropertiesTextBox_t();
            this.mDisplayMode = new System.Windows.Forms.ComboBox();
            this.mSymbol = new bc.WaypointSymbolCombo_t();
            this.mPosition = new NativeInterop.PropertiesTextBox_t();
            this.mPositionPreviewLabel = new System.Windows.Forms.Label();
            this.mDateLabel = new System.Windows.Forms.Label();
            this.mDate = new System.Windows.Forms.Label();
            this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mDateCreatedLabel = new System.Windows.Forms.Label();
            this.mDateCreated = new System.Windows.Forms.Label();
            this.mVideoPane = new System.Windows.Forms.WebBrowser();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Label _theNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _theSymbolLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _thePositionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel _theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theDatePanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _theDateCreatedPanel = new System.Windows.Forms.TableLayoutPanel();
            _theNamePanel.SuspendLayout();
            _theDisplayPanel.SuspendLayout();
            _thePositionPanel.SuspendLayout();
            _theDatePanel.SuspendLayout();
            _theMainTableLayout.SuspendLayout();
            this.mOuterLayout.SuspendLayout();
            _theDateCreatedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theNameLabel
            // 
            resources.ApplyResources(_theNameLabel, "theNameLabel");
            _theNameLabel.Name = "theNameLabel";
            // 
            // theSymbolLabel
            // 
            resources.ApplyResources(_theSymbolLabel, "theSymbolLabel");
            _theSymbolLabel.Name = "theSymbolLabel";
            // 
            // thePositionLabel
            // 
            resources.ApplyResources(_thePositionLabel, "thePositionLabel");
            _thePositionLabel.Name = "thePositionLabel";
            // 
            // theNamePanel
            // 
            resources.ApplyResources(_theNamePanel, "theNamePanel");
            _theNamePanel.Controls.Add(this.mNameText, 1, 0);
            _theNamePanel.Controls.Add(_theNameLabel, 0, 0);
            _theNamePanel.Name = "theNamePanel";
            // 
            // mNameText
            // 
            resources.ApplyResources(this.mNameText, "mNameText");
            this.mNameText.Name = "mNameText";
            // 
            // theDisplayPanel
            // 
            resources.ApplyResources(_theDisplayPanel, "theDisplayPanel");
            _theDisplayPanel.Controls.Add(this.mDisplayMode, 2, 0);
            _theDisplayPanel.Controls.Add(this.mSymbol, 1, 0);
            _theDisplayPanel.Controls.Add(_theSymbolLabel, 0, 0);
            _theDisplayPanel.Name = "theDisplayPanel";
            // 
            // mDisplayMode
            // 
            resources.ApplyResources(this.mDisplayMode, "mDisplayMode");
            this.mDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDisplayMode.FormattingEnabled = true;
            this.mDisplayMode.Name = "mDisplayMode";
            this.mToolTip.SetToolTip(this.mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
            // 
            // mSymbol
            // 
            this.mSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.MinimumSize = new System.Drawing.Size(50, 0);
            this.mSymbol.Name = "mSymbol";
            // 
            // thePositionPanel
            // 
            resources.ApplyResources(_thePositionPanel, "thePositionPanel");
            _thePositionPanel.Controls.Add(_thePositionLabel, 0, 0);
            _thePositionPanel.Controls.Add(this.mPosition, 1, 0);
            _thePositionPanel.Controls.Add(this.mPositionPreviewLabel, 1, 1);
            _thePositionPanel.Name = "thePositionPanel";
            // 
            // mPosition
            // 
            resources.ApplyResources(this.mPosition, "mPosition");
            this.mPosition.Name = "mPosition";
            // 
            // mPositionPreviewLabel
            // 
            resources.ApplyResources(this.mPositionPreviewLabel, "mPositionPreviewLabel");
            this.mPositionPreviewLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mPositionPreviewLabel.Name = "mPositionPreviewLabel";
            // 
            // theDatePanel
            // 
            resources.ApplyResources(_theDatePanel, "theDatePanel");
            _theDatePanel.Controls.Add(this.mDateLabel, 0, 0);
            _theDatePanel.Controls.Add(this.mDate, 1, 0);
            _theDatePanel.Name = "theDatePanel";
            // 
            // mDateLabel
            // 
            resources.ApplyResources(this.mDateLabel, "mDateLabel");
            this.mDateLabel.Name = "mDateLabel";
            // 
            // mDate
            // 
            resources.ApplyResources(this.mDate, "mDate");
            this.mDate.Name = "mDate";
            // 
            // theMainTableLayout
            // 
            resources.ApplyResources(_theMainTableLayout, "theMainTableLayout");
            _theMainTableLayout.Controls.Add(this.mOuterLayout, 0, 1);
            _theMainTableLayout.Controls.Add(this.mVideoPane, 0, 0);
            _theMainTableLayout.Name = "theMainTableLayout";
            // 
            // mOuterLayout
            // 
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Controls.Add(_theNamePanel);
            this.mOuterLayout.Controls.Add(_theDisplayPanel);
            this.mOuterLayout.Controls.Add(_thePositionPanel);
            this.mOuterLayout.Controls.Add(_theDatePanel);
            this.mOuterLayout.Controls.Add(_theDateCreatedPanel);
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // theDateCreatedPanel
            // 
            resources.ApplyResources(_theDateCreatedPanel, "theDateCreatedPanel");
            _theDateCreatedPanel.Controls.Add(this.mDateCreatedLabel, 0, 0);
            _theDateCreatedPanel.Controls.Add(this.mDateCreated, 1, 0);
            _theDateCreatedPanel.Name = "theDateCreatedPanel";
            // 
            // mDateCreatedLabel
            // 
            resources.ApplyResources(this.mDateCreatedLabel, "mDateCreatedLabel");
            this.mDateCreatedLabel.Name = "mDateCreatedLabel";
            // 
            // mDateCreated
            // 
            resources.ApplyResources(this.mDateCreated, "mDateCreated");
            this.mDateCreated.Name = "mDateCreated";
            // 
            // mVideoPane
            // 
            resources.ApplyResources(this.mVideoPane, "mVideoPane");
            this.mVideoPane.IsWebBrowserContextMenuEnabled = false;
            this.mVideoPane.Name = "mVideoPane";
            this.mVideoPane.WebBrowserShortcutsEnabled = false;
            this.mVideoPane.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleVideoPaneDocumentCompleted);
            // 
            // VideoWaypointPropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_theMainTableLayout);
            this.Name = "VideoWaypointPropertiesTab_t";
            _theNamePanel.ResumeLayout(false);
            _theNamePanel.PerformLayout();
            _theDisplayPanel.ResumeLayout(false);
            _thePositionPanel.ResumeLayout(false);
            _thePositionPanel.PerformLayout();
            _theDatePanel.ResumeLayout(false);
            _theMainTableLayout.ResumeLayout(false);
            _theMainTableLayout.PerformLayout();
            this.mOuterLayout.ResumeLayout(false);
            _theDateCreatedPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override ComboBox DisplayMode
        {
            get { return mDisplayMode; }
        }

        protected override WaypointTag_t Waypoint
        {
            get
            {
                return mWaypoint;
            }
            set
            {
                mWaypoint = value;
            }
        }

        protected override WaypointSymbolCombo_t Symbol
        {
            get { return mSymbol; }
        }

        protected override TextBox NameText
        {
            get { return mNameText; }
        }

        protected override IContainer Components
        {
            get { return components; }
        }

        protected override TextBox Position
        {
            get { return mPosition; }
        }

        protected override Label PositionPreview
        {
            get { return mPositionPreviewLabel; }
        }

        protected override ToolTip ToolTip
        {
            get { return mToolTip; }
        }

        protected override FlowLayoutPanel OuterLayout
        {
            get { return mOuterLayout; }
        }

        protected override Label DateModified
        {
            get { return mDate; }
        }

        protected override Label DateCreated
        {
            get { return mDateCreated; }
        }

        /// <summary>
        /// The embed is built after the base call; it does nothing while mWaypoint is null.
        /// </summary>
        public override void ShowProperties(WaypointTag_t aWptTag)
        {
            base.ShowProperties(aWptTag);

            SetYoutubeEmbedHtml();
        }

        /// <summary>
        /// The pane plays the shown waypoint's video in an embedded frame.
        /// </summary>
        private void SetYoutubeEmbedHtml()
        {
            if (mWaypoint == null)
            {
                return;
            }
            // The URL is HTML-encoded so that quotes and ampersands stay inside the src attribute;
            // for example, & becomes &amp;. A zero body margin and hidden overflow let the
            // full-size frame fill the pane.
            mVideoPane.DocumentText = "<html><body style=\"margin:0;overflow:hidden\">"
                + "<iframe width=\"100%\" height=\"100%\" frameborder=\"0\" allowfullscreen src=\""
                + System.Net.WebUtility.HtmlEncode(mWaypoint.VideoUrl) + "\"></iframe></body></html>";
        }

        private void HandleVideoPaneDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Acts only when the completed address is exactly about:blank; for any other address
            // the browser settings are left unchanged.
            if (e.Url.OriginalString == "about:blank")
            {
                mVideoPane.AllowWebBrowserDrop = false;
                mVideoPane.ScrollBarsEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the other tabs: the event is unhooked on the disposing path, and the
        /// finally block still runs the base dispose if that throws.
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
