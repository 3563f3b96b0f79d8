/*
 * Builds a results panel for find searches, with a heading row (back button, search-type label,
 * Yelp icon, header buttons), filter panels, a status strip and a scrolling list with a context
 * menu. Callers set Filter, which records the search type, shows the matching POI or address
 * filter panel and relabels the heading. All of that runs inside nested layout suspension, so the
 * list redraws once at the end. SuspendListLayout and ResumeListLayout share one depth counter, so
 * their calls must be paired. The Handle methods pass events outward through FilterChanged and
 * StartSearch, and most properties only expose inner controls so the owner can attach its own
 * handlers.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;

    internal partial class FindResultsPanel_t : UserControl
    {
        private TableLayoutPanel mResultsLayoutPanel;
        private TableLayoutPanel mTopTableLayout;
        private PictureBox mBackPictureBox;
        private TableLayoutPanel mHeadingTable;
        private PictureBox mYelpIcon;
        private Label mSearchTypeLabel;
        private FindHeaderButtons_t mTopRightButtons;
        private FindPOIFilterPanel_t mPoiFilterPanel;
        private AddressFindFilterControl_t mAddressFilterPanel;
        private FindStatusTable_t mStatusPanel;
        private ControlListTable_t mFancyViewPanel;
        private ContextMenuStrip mContextMenu;
        private ToolStripMenuItem mStartTripFromHereToolStripMenuItem;
        private ToolStripMenuItem mStartTripToHereToolStripMenuItem;
        private ToolStripMenuItem mCreateWaypointMenuItem;
        private ToolStripMenuItem mAddToTripMenuItem;
        private ToolStripMenuItem mCreateRouteFromTrailMenuItem;
        private ToolStripMenuItem mAddNamedTrailToRouteMenuItem;
        private ToolStripMenuItem mCreateRouteFromResultMenuItem;
        private ToolStripMenuItem mAddToRouteMenuItem;
        private ToolStripMenuItem mShowOnMapMenuItem;
        private ToolStripMenuItem mPrintMenuItem;
        private ToolStripMenuItem mOpenMenuItem;
        private ToolTip mToolTip;
        private IContainer components;
        /// <summary>
        /// Nesting depth of SuspendListLayout calls; the list is frozen while this is above zero.
        /// </summary>
        private uint mSuspendCount;
        /// <summary>
        /// Shared by Filter, SetSearchTypeLabel and ShowAddressFilterControl to decide what is
        /// shown.
        /// </summary>
        private SearchType_t mSearchType;
        private Image mBackImage;
        private Image mBackHighlightImage;

        public event EventHandler FilterChanged;

        public event EventHandler StartSearch;

        /// <summary>
        /// Relabels the heading before the status panel switches to its running state, so the label
        /// reflects the search type at start.
        /// </summary>
        public void SearchStarted()
        {
            this.SetSearchTypeLabel();
            this.mStatusPanel.SearchStarted();
        }
        public void SearchCompleted()
        {
            this.mStatusPanel.SearchCompleted();
        }
        /// <summary>
        /// Only the outermost call, when the count goes from 0 to 1, suspends layout and sends
        /// message 11 with wParam 0 to the list's window handle. Inner calls only raise the count.
        /// Reading Handle creates the window if it does not exist yet.
        /// </summary>
        public unsafe void SuspendListLayout()
        {
            if (this.mSuspendCount == 0)
            {
                this.mFancyViewPanel.SuspendLayout();
                IntPtr handle = this.mFancyViewPanel.Handle;
                Module1.SendMessageW((WindowHandle*) handle.ToPointer(), 11, 0, 0);
            }
            this.mSuspendCount++;
        }
        /// <summary>
        /// Must follow a matching SuspendListLayout, because the count is unsigned and is
        /// decremented with no check. Only the call that brings the count back to zero resumes
        /// layout, sends message 11 with wParam 1 and refreshes. For example, two suspends followed
        /// by two resumes give one refresh, after the second resume.
        /// </summary>
        public unsafe void ResumeListLayout()
        {
            uint num = this.mSuspendCount - 1;
            this.mSuspendCount = num;
            if (num == 0)
            {
                this.mFancyViewPanel.ResumeLayout();
                IntPtr handle = this.mFancyViewPanel.Handle;
                Module1.SendMessageW((WindowHandle*) handle.ToPointer(), 11, 1, 0);
                this.Refresh();
            }
        }
        /// <summary>
        /// Adding is guarded by Contains, so repeated calls leave a single copy in row 3 of the
        /// results layout. The panel starts 300 by 15 with a minimum height of 15, grows and
        /// shrinks with its contents, and is visible only when the current search type is eAddress.
        /// </summary>
        public void ShowAddressFilterControl()
        {
            if (!this.mResultsLayoutPanel.Controls.Contains(this.mAddressFilterPanel))
            {
                AddressFindFilterControl_t addressFilterPanel = this.mAddressFilterPanel;
                Size size = new Size(300, 0xf);
                addressFilterPanel.Size = size;
                AddressFindFilterControl_t control2 = this.mAddressFilterPanel;
                Size size2 = new Size(0, 15);
                control2.MinimumSize = size2;
                this.mAddressFilterPanel.Visible = this.mSearchType == SearchType_t.eAddress;
                this.mAddressFilterPanel.AutoSize = true;
                this.mAddressFilterPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.mAddressFilterPanel.Dock = DockStyle.Top;
                this.mAddressFilterPanel.BackColor = SystemColors.ControlLight;
                this.mResultsLayoutPanel.Controls.Add(this.mAddressFilterPanel, 0, 3);
            }
        }
        /// <summary>
        /// Takes the panel out of the layout without disposing it, so ShowAddressFilterControl can
        /// add it back later.
        /// </summary>
        public void HideAddressFilterControl()
        {
            this.mResultsLayoutPanel.Controls.Remove(this.mAddressFilterPanel);
        }

        public ControlListTable_t FancyViewPanel
        {
            get
            {
                return this.mFancyViewPanel;
            }
        }
        public PictureBox CloseButton
        {
            get
            {
                return this.mTopRightButtons.CloseButton;
            }
        }
        public PictureBox BackButton
        {
            get
            {
                return this.mBackPictureBox;
            }
        }
        public PictureBox AdvancedButton
        {
            get
            {
                return this.mTopRightButtons.OptionsButton;
            }
        }
        public PictureBox RefreshButton
        {
            get
            {
                return this.mStatusPanel.RefreshButton;
            }
        }
        public PictureBox MoreItemsButton
        {
            get
            {
                return this.mStatusPanel.MoreItemsButton;
            }
        }
        public PictureBox StopButton
        {
            get
            {
                return this.mStatusPanel.StopButton;
            }
        }
        public ContextMenuStrip ResultsContextMenu
        {
            get
            {
                return this.mContextMenu;
            }
        }
        public ToolStripMenuItem CreateWaypointMenuItem
        {
            get
            {
                return this.mCreateWaypointMenuItem;
            }
        }
        public ToolStripMenuItem AddToTripMenuItem
        {
            get
            {
                return this.mAddToTripMenuItem;
            }
        }
        public ToolStripMenuItem CreateRouteFromTrailMenuItem
        {
            get
            {
                return this.mCreateRouteFromTrailMenuItem;
            }
        }
        public ToolStripMenuItem AddTrailToRouteMenuItem
        {
            get
            {
                return this.mAddNamedTrailToRouteMenuItem;
            }
        }
        public ToolStripMenuItem CreateRouteFromResultMenuItem
        {
            get
            {
                return this.mCreateRouteFromResultMenuItem;
            }
        }
        public ToolStripMenuItem AddToRouteMenuItem
        {
            get
            {
                return this.mAddToRouteMenuItem;
            }
        }
        public ToolStripMenuItem ShowOnMapMenuItem
        {
            get
            {
                return this.mShowOnMapMenuItem;
            }
        }
        public ToolStripMenuItem PrintMenuItem
        {
            get
            {
                return this.mPrintMenuItem;
            }
        }
        public ToolStripMenuItem MoreInfoMenuItem
        {
            get
            {
                return this.mOpenMenuItem;
            }
        }
        public ToolStripMenuItem StartTripFromHereMenuItem
        {
            get
            {
                return this.mStartTripFromHereToolStripMenuItem;
            }
        }
        public ToolStripMenuItem StartTripToHereMenuItem
        {
            get
            {
                return this.mStartTripToHereToolStripMenuItem;
            }
        }
        /// <summary>
        /// Exposed as Enum, but the setter unboxes to SearchType_t. A boxed value of any other enum
        /// type throws InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public Enum SearchType
        {
            get
            {
                return this.mSearchType;
            }
            set
            {
                this.mSearchType = (SearchType_t) value;
            }
        }
        public FindFilter_t Filter
        {
            get
            {
                // The POI panel is checked first. If neither filter panel is visible, a new filter
                // carrying only the current search type is returned.
                if (this.mPoiFilterPanel.Visible)
                {
                    return this.mPoiFilterPanel.Filter;
                }
                if (this.mAddressFilterPanel.Visible)
                {
                    return this.mAddressFilterPanel.Filter;
                }
                return new FindFilter_t(this.mSearchType);
            }
            // The top layout is suspended before the list, and the list is resumed last, so the
            // single refresh in ResumeListLayout happens after the heading and filter panels are
            // final. ePoint shows only the POI panel and eAddress shows only the address panel.
            // Any other type hides both, and only eYelp shows the Yelp icon.
            set
            {
                this.mSearchType = value.SearchType;
                this.mTopTableLayout.SuspendLayout();
                this.SuspendListLayout();
                switch (this.mSearchType)
                {
                    case SearchType_t.ePoint:
                        this.mPoiFilterPanel.Visible = true;
                        this.mPoiFilterPanel.Filter = value;
                        this.mAddressFilterPanel.Visible = false;
                        break;

                    case SearchType_t.eAddress:
                        this.mPoiFilterPanel.Visible = false;
                        this.mAddressFilterPanel.Visible = true;
                        this.mAddressFilterPanel.Filter = value;
                        break;

                    default:
                        this.mPoiFilterPanel.Visible = false;
                        this.mAddressFilterPanel.Visible = false;
                        break;
                }
                this.SetSearchTypeLabel();
                this.mSearchTypeLabel.Visible = true;
                this.mYelpIcon.Visible = this.mSearchType == SearchType_t.eYelp;
                this.mTopTableLayout.ResumeLayout();
                this.ResumeListLayout();
            }
        }

        protected void OnFilterChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = this.FilterChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        protected void OnStartSearch(object sender, EventArgs e)
        {
            EventHandler handler = this.StartSearch;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void aaww() {
            if (components != null) {
                components.Dispose();
            }
        }

        /// <summary>
        /// With disposing true, base.Dispose(true) runs inside finally, so it still runs if aaww
        /// throws while disposing components. With disposing false, only the base class runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
            }
            else
            {
                try
                {
                    this.aaww();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }
        private void HandleYelpIconClick(object sender, EventArgs e)
        {
            Module1.OpenUrlInBrowser("https://www.yelp.com");
        }
        private void HandleFilterChanged(object sender, EventArgs e)
        {
            this.OnFilterChanged(sender, e);
        }
        private void HandleStartSearch(object sender, EventArgs e)
        {
            this.OnStartSearch(sender, e);
        }
        /// <summary>
        /// The filter change is raised before the search starts, so StartSearch listeners already
        /// see the new filter.
        /// </summary>
        private void HandleFilterChangedAndStartSearch(object sender, EventArgs e)
        {
            this.OnFilterChanged(sender, e);
            this.OnStartSearch(sender, e);
        }

        /// <summary>
        /// The width available for the label is the top layout column holding the heading table
        /// minus the heading column holding the Yelp icon. For example, 250 − 20 = 230 pixels.
        /// MeasureText is given that width and a height of 0, and with EndEllipsis it shortens the
        /// copied name to fit. eUnknown clears the label instead.
        /// </summary>
        private void SetSearchTypeLabel()
        {
            if (this.mSearchType != SearchType_t.eUnknown)
            {
                TableLayoutPanelCellPosition cellPosition = this.mTopTableLayout.GetCellPosition(this.mHeadingTable);
                TableLayoutPanelCellPosition position2 = this.mHeadingTable.GetCellPosition(this.mYelpIcon);
                // GetColumnWidths reports widths from the last layout pass, so the result depends
                // on layout having run.
                int num = this.mTopTableLayout.GetColumnWidths()[cellPosition.Column] - this.mHeadingTable.GetColumnWidths()[position2.Column];
                // MeasureText with ModifyString may rewrite the string it is given to fit the
                // ellipsis. Working on a copy keeps the string returned by Module1.GetSearchTypeName unchanged.
                string text1 = string.Copy(Module1.GetSearchTypeName(this.mSearchType));
                Size proposedSize = new Size(num, 0);
                TextRenderer.MeasureText(text1, this.mSearchTypeLabel.Font, proposedSize, TextFormatFlags.EndEllipsis | TextFormatFlags.ModifyString);
                this.mSearchTypeLabel.Text = text1;
            }
            else
            {
                this.mSearchTypeLabel.Text = string.Empty;
            }
        }


        /// <summary>
        /// Resources supply most sizes and texts. The results layout takes the heading row at row
        /// 0, the POI filter at row 1, the status panel at row 5, a bordered label at row 6 and the
        /// scroll panel holding the list at row 7. Rows 3 is left for ShowAddressFilterControl. The
        /// context menu is attached to the list, and SizeChanged on the heading row recomputes the
        /// label width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FindResultsPanel_t));
            this.mResultsLayoutPanel = new TableLayoutPanel();
            this.mTopTableLayout = new TableLayoutPanel();
            this.mBackPictureBox = new PictureBox();
            this.mTopRightButtons = new FindHeaderButtons_t();
            this.mHeadingTable = new TableLayoutPanel();
            this.mSearchTypeLabel = new Label();
            this.mYelpIcon = new PictureBox();
            this.mPoiFilterPanel = new FindPOIFilterPanel_t();
            this.mStatusPanel = new FindStatusTable_t();
            this.mFancyViewPanel = new ControlListTable_t();
            this.mContextMenu = new ContextMenuStrip(this.components);
            this.mStartTripFromHereToolStripMenuItem = new ToolStripMenuItem();
            this.mStartTripToHereToolStripMenuItem = new ToolStripMenuItem();
            this.mOpenMenuItem = new ToolStripMenuItem();
            this.mAddToTripMenuItem = new ToolStripMenuItem();
            this.mCreateWaypointMenuItem = new ToolStripMenuItem();
            this.mCreateRouteFromTrailMenuItem = new ToolStripMenuItem();
            this.mAddNamedTrailToRouteMenuItem = new ToolStripMenuItem();
            this.mCreateRouteFromResultMenuItem = new ToolStripMenuItem();
            this.mAddToRouteMenuItem = new ToolStripMenuItem();
            this.mShowOnMapMenuItem = new ToolStripMenuItem();
            this.mPrintMenuItem = new ToolStripMenuItem();
            this.mToolTip = new ToolTip(this.components);
            Label label = new Label();
            Panel panel = new Panel();
            this.mResultsLayoutPanel.SuspendLayout();
            this.mTopTableLayout.SuspendLayout();
            ((ISupportInitialize) this.mBackPictureBox).BeginInit();
            this.mHeadingTable.SuspendLayout();
            ((ISupportInitialize) this.mYelpIcon).BeginInit();
            panel.SuspendLayout();
            this.mContextMenu.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.mResultsLayoutPanel, "mResultsLayoutPanel");
            this.mResultsLayoutPanel.Controls.Add(this.mTopTableLayout, 0, 0);
            this.mResultsLayoutPanel.Controls.Add(this.mPoiFilterPanel, 0, 1);
            this.mResultsLayoutPanel.Controls.Add(this.mStatusPanel, 0, 5);
            this.mResultsLayoutPanel.Controls.Add(label, 0, 6);
            this.mResultsLayoutPanel.Controls.Add(panel, 0, 7);
            this.mResultsLayoutPanel.Name = "mResultsLayoutPanel";
            resources.ApplyResources(this.mTopTableLayout, "mTopTableLayout");
            this.mTopTableLayout.BackColor = SystemColors.ControlDarkDark;
            this.mTopTableLayout.Controls.Add(this.mBackPictureBox, 0, 0);
            this.mTopTableLayout.Controls.Add(this.mTopRightButtons, 2, 0);
            this.mTopTableLayout.Controls.Add(this.mHeadingTable, 1, 0);
            this.mTopTableLayout.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.mTopTableLayout.Name = "mTopTableLayout";
            this.mTopTableLayout.SizeChanged += new EventHandler(this.TopPanelTableSizeChanged);
            resources.ApplyResources(this.mBackPictureBox, "mBackPictureBox");
            this.mBackPictureBox.Name = "mBackPictureBox";
            this.mBackPictureBox.TabStop = false;
            this.mBackPictureBox.MouseEnter += new EventHandler(this.HandleBackMouseEnter);
            this.mBackPictureBox.MouseLeave += new EventHandler(this.HandleBackMouseLeave);
            resources.ApplyResources(this.mTopRightButtons, "mTopRightButtons");
            this.mTopRightButtons.Name = "mTopRightButtons";
            resources.ApplyResources(this.mHeadingTable, "mHeadingTable");
            this.mHeadingTable.Controls.Add(this.mSearchTypeLabel, 1, 0);
            this.mHeadingTable.Controls.Add(this.mYelpIcon, 0, 0);
            this.mHeadingTable.Name = "mHeadingTable";
            resources.ApplyResources(this.mSearchTypeLabel, "mSearchTypeLabel");
            this.mSearchTypeLabel.AutoEllipsis = true;
            this.mSearchTypeLabel.ForeColor = SystemColors.ControlLightLight;
            this.mSearchTypeLabel.Name = "mSearchTypeLabel";
            resources.ApplyResources(this.mYelpIcon, "mYelpIcon");
            this.mYelpIcon.Cursor = Cursors.Hand;
            this.mYelpIcon.Name = "mYelpIcon";
            this.mYelpIcon.TabStop = false;
            this.mYelpIcon.Click += new EventHandler(this.HandleYelpIconClick);
            resources.ApplyResources(this.mPoiFilterPanel, "mPoiFilterPanel");
            this.mPoiFilterPanel.Name = "mPoiFilterPanel";
            resources.ApplyResources(this.mStatusPanel, "mStatusPanel");
            this.mStatusPanel.Name = "mStatusPanel";
            resources.ApplyResources(label, "theBorderLabel");
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Name = "theBorderLabel";
            resources.ApplyResources(panel, "theScrollPanel");
            panel.Controls.Add(this.mFancyViewPanel);
            panel.Name = "theScrollPanel";
            resources.ApplyResources(this.mFancyViewPanel, "mFancyViewPanel");
            this.mFancyViewPanel.ContextMenuStrip = this.mContextMenu;
            this.mFancyViewPanel.Name = "mFancyViewPanel";
            this.mContextMenu.Items.AddRange(new ToolStripItem[] { this.mStartTripFromHereToolStripMenuItem, this.mStartTripToHereToolStripMenuItem, this.mOpenMenuItem, this.mAddToTripMenuItem, this.mCreateWaypointMenuItem, this.mCreateRouteFromTrailMenuItem, this.mAddNamedTrailToRouteMenuItem, this.mCreateRouteFromResultMenuItem, this.mAddToRouteMenuItem, this.mShowOnMapMenuItem, this.mPrintMenuItem });
            this.mContextMenu.Name = "mContextMenu";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            resources.ApplyResources(this.mStartTripFromHereToolStripMenuItem, "mStartTripFromHereToolStripMenuItem");
            this.mStartTripFromHereToolStripMenuItem.Name = "mStartTripFromHereToolStripMenuItem";
            resources.ApplyResources(this.mStartTripToHereToolStripMenuItem, "mStartTripToHereToolStripMenuItem");
            this.mStartTripToHereToolStripMenuItem.Name = "mStartTripToHereToolStripMenuItem";
            this.mOpenMenuItem.Name = "mOpenMenuItem";
            resources.ApplyResources(this.mOpenMenuItem, "mOpenMenuItem");
            resources.ApplyResources(this.mAddToTripMenuItem, "mAddToTripMenuItem");
            this.mAddToTripMenuItem.Name = "mAddToTripMenuItem";
            resources.ApplyResources(this.mCreateWaypointMenuItem, "mCreateWaypointMenuItem");
            this.mCreateWaypointMenuItem.Name = "mCreateWaypointMenuItem";
            resources.ApplyResources(this.mCreateRouteFromTrailMenuItem, "mCreateRouteFromTrailMenuItem");
            this.mCreateRouteFromTrailMenuItem.Name = "mCreateRouteFromTrailMenuItem";
            resources.ApplyResources(this.mAddNamedTrailToRouteMenuItem, "mAddNamedTrailToRouteMenuItem");
            this.mAddNamedTrailToRouteMenuItem.Name = "mAddNamedTrailToRouteMenuItem";
            resources.ApplyResources(this.mCreateRouteFromResultMenuItem, "mCreateRouteFromResultMenuItem");
            this.mCreateRouteFromResultMenuItem.Name = "mCreateRouteFromResultMenuItem";
            resources.ApplyResources(this.mAddToRouteMenuItem, "mAddToRouteMenuItem");
            this.mAddToRouteMenuItem.Name = "mAddToRouteMenuItem";
            resources.ApplyResources(this.mShowOnMapMenuItem, "mShowOnMapMenuItem");
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            resources.ApplyResources(this.mPrintMenuItem, "mPrintMenuItem");
            this.mPrintMenuItem.Name = "mPrintMenuItem";
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mResultsLayoutPanel);
            this.Cursor = Cursors.Default;
            resources.ApplyResources(this, "$this");
            this.Name = "FindResultsPanel_t";
            this.mResultsLayoutPanel.ResumeLayout(false);
            this.mResultsLayoutPanel.PerformLayout();
            this.mTopTableLayout.ResumeLayout(false);
            this.mTopTableLayout.PerformLayout();
            ((ISupportInitialize) this.mBackPictureBox).EndInit();
            this.mHeadingTable.ResumeLayout(false);
            this.mHeadingTable.PerformLayout();
            ((ISupportInitialize) this.mYelpIcon).EndInit();
            panel.ResumeLayout(false);
            panel.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Swaps in the highlight image while the pointer is over the back button.
        /// HandleBackMouseLeave restores the normal image.
        /// </summary>
        private void HandleBackMouseEnter(object aSender, EventArgs aArgs)
        {
            this.mBackPictureBox.Image = this.mBackHighlightImage;
        }
        private void HandleBackMouseLeave(object aSender, EventArgs aArgs)
        {
            this.mBackPictureBox.Image = this.mBackImage;
        }
        /// <summary>
        /// A change in heading width changes the room available for the label, so the ellipsis is
        /// recomputed.
        /// </summary>
        private void TopPanelTableSizeChanged(object aSender, EventArgs aArgs)
        {
            this.SetSearchTypeLabel();
        }
    }
}
