/*
 * Hosts the find-results view: a header row, a tool strip with five search-type toggle buttons, a
 * status panel, and a scrolling results list with a context menu. Each search type has a result
 * header in mHeaders. SearchTypeAdded and SearchTypeRemoved keep a type's button state and its
 * header's visibility in step, and SetSearchTypes applies both across all five types. Changes to
 * the list are wrapped in counted SuspendListLayout/ResumeListLayout pairs, so nested updates
 * trigger only one relayout and repaint. Outside code receives the child buttons and menu items
 * through properties to attach its own handlers, and subscribes to MoreResultsClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    // Internal class for the FindTopResultsPanel - creates and manages the ControlTable for the Find Top Results panel and provides an interface to the list table.
    internal partial class FindTopResultsPanel_t : UserControl
    {
        #region Public properties
        // Returns the list to be used for a given search type.
        public ControlListIntf ListForSearchType(SearchType_t aSearchType)
        {
            // The header stored for the type is returned as the list interface; a type with no
            // entry gives null, so callers must check.
            if (mHeaders.ContainsKey(aSearchType))
            {
                return mHeaders[aSearchType];
            }

            return null;
        }

        // Report that a search has started.
        public void SearchStarted()
        {
            // Only the user-data header is relabelled when a search starts, using the name from
            // Module1.GetSearchTypeName; the other headers keep their current text.
            if (mHeaders.ContainsKey(SearchType_t.eUserData))
            {
                FindResultHeader_t aHeader = mHeaders[SearchType_t.eUserData];
                if (aHeader != null)
                {
                    aHeader.HeaderLabel.Text = Module1.GetSearchTypeName(SearchType_t.eUserData);
                }
            }
            // The status panel is told after the header has been relabelled.
            mStatusPanel.SearchStarted();
        }

        // Report that a search has finished.
        public void SearchCompleted()
        {
            mStatusPanel.SearchCompleted();
        }

        // Remove all the result controls.
        public void ClearResults()
        {
            // Clearing every header inside one suspended block produces a single relayout and
            // redraw rather than one per header. The headers stay visible; only their children are
            // removed.
            SuspendListLayout();
            // ClearAllChildren must not add or remove entries in mHeaders, because changing a
            // Dictionary while enumerating it makes MoveNext throw.
            Dictionary<SearchType_t, FindResultHeader_t>.ValueCollection.Enumerator aEnum = mHeaders.Values.GetEnumerator();
            while (aEnum.MoveNext())
            {
                aEnum.Current.ClearAllChildren();
            }
            ResumeListLayout();
        }

        // Handle a new search type
        public void SearchTypeAdded(SearchType_t aSearchType)
        {
            // aHeader stays null when the type has no entry, and every case below sets Visible on
            // it.
            FindResultHeader_t aHeader = null;
            if (mHeaders.ContainsKey(aSearchType))
            {
                aHeader = mHeaders[aSearchType];
            }

            SuspendListLayout();
            switch (aSearchType)
            {
                case SearchType_t.ePoint:
                    mPoiButton.Checked = true;
                    aHeader.Visible = true;
                    break;
                case SearchType_t.eAddress:
                    mAddressButton.Checked = true;
                    aHeader.Visible = true;
                    break;
                case SearchType_t.eNamedTrail:
                    mNamedTrailsButton.Checked = true;
                    aHeader.Visible = true;
                    break;
                case SearchType_t.eUserData:
                    mUserDataButton.Checked = true;
                    aHeader.Visible = true;
                    break;
                // For Yelp nothing changes unless the feature is supported. If online search is
                // allowed, the button is checked and enabled. Otherwise it is unchecked and
                // disabled, but the header is still shown. Example: SupportYelp true with
                // AllowOnlineSearch false leaves a greyed, unchecked button and a visible header.
                case SearchType_t.eYelp:
                    if (Module1.GetApplicationFeatures().SupportYelp())
                    {
                        if (Module1.GetUserSettings().AllowOnlineSearch)
                        {
                            mYelpButton.Checked = true;
                            mYelpButton.Enabled = true;
                            aHeader.Visible = true;
                        }
                        else
                        {
                            mYelpButton.Checked = false;
                            mYelpButton.Enabled = false;
                            aHeader.Visible = true;
                        }
                    }
                    break;
            }
            // Values outside the five cases change nothing, but the suspend and resume calls still
            // stay paired.
            ResumeListLayout();
        }

        // Handle a removed search type
        public void SearchTypeRemoved(SearchType_t aSearchType)
        {
            // A type with no header is ignored completely, and its button is left as it is.
            if (mHeaders.ContainsKey(aSearchType))
            {
                switch (aSearchType)
                {
                    case SearchType_t.ePoint:
                        mPoiButton.Checked = false;
                        break;
                    case SearchType_t.eAddress:
                        mAddressButton.Checked = false;
                        break;
                    case SearchType_t.eNamedTrail:
                        mNamedTrailsButton.Checked = false;
                        break;
                    case SearchType_t.eUserData:
                        mUserDataButton.Checked = false;
                        break;
                    case SearchType_t.eYelp:
                        mYelpButton.Checked = false;
                        // Removal only disables the Yelp button when online search is off and
                        // never enables it; enabling happens in SearchTypeAdded.
                        if (!Module1.GetUserSettings().AllowOnlineSearch)
                        {
                            mYelpButton.Enabled = false;
                        }
                        break;
                }

                FindResultHeader_t aHeader = mHeaders[aSearchType];
                // The header is hidden and its results cleared inside one suspended block, so the
                // list is redrawn once.
                SuspendListLayout();
                aHeader.Visible = false;
                aHeader.ClearAllChildren();
                ResumeListLayout();
            }
        }

        /// <summary>
        /// The listed types are searched and the others not: each known type is added or removed
        /// as SearchTypeAdded and SearchTypeRemoved do.
        /// </summary>
        public void SetSearchTypes(IEnumerable<SearchType_t> aSearchTypes)
        {
            // The input is copied once into a list, so Contains works on any enumerable and the
            // source is read only a single time.
            List<SearchType_t> searchTypes = new List<SearchType_t>(aSearchTypes);
            // All five types are visited in this fixed order, and any type absent from the input
            // is removed. Example: input {ePoint, eYelp} adds ePoint, removes eAddress,
            // eNamedTrail and eUserData, then adds eYelp. Duplicates in the input have no extra
            // effect, and an empty input removes all five.
            foreach (SearchType_t searchType in new SearchType_t[] { SearchType_t.ePoint, SearchType_t.eAddress, SearchType_t.eNamedTrail, SearchType_t.eUserData, SearchType_t.eYelp })
            {
                if (searchTypes.Contains(searchType))
                {
                    SearchTypeAdded(searchType);
                }
                else
                {
                    SearchTypeRemoved(searchType);
                }
            }
        }

        // Make the button for a search type available as an option.
        public void ShowSearchType(SearchType_t aSearchType)
        {
            // Only the button's visibility changes here; its checked state and the header are left
            // untouched. Unlisted values are ignored.
            switch (aSearchType)
            {
                case SearchType_t.ePoint:
                    mPoiButton.Visible = true;
                    break;
                case SearchType_t.eAddress:
                    mAddressButton.Visible = true;
                    break;
                case SearchType_t.eNamedTrail:
                    mNamedTrailsButton.Visible = true;
                    break;
                case SearchType_t.eUserData:
                    mUserDataButton.Visible = true;
                    break;
                case SearchType_t.eYelp:
                    mYelpButton.Visible = true;
                    break;
            }

        }

        // Make the button for a search type unavailable as an option.
        public void HideSearchType(SearchType_t aSearchType)
        {
            switch (aSearchType)
            {
                case SearchType_t.ePoint:
                    mPoiButton.Visible = false;
                    break;
                case SearchType_t.eAddress:
                    mAddressButton.Visible = false;
                    break;
                case SearchType_t.eNamedTrail:
                    mNamedTrailsButton.Visible = false;
                    break;
                case SearchType_t.eUserData:
                    mUserDataButton.Visible = false;
                    break;
                case SearchType_t.eYelp:
                    mYelpButton.Visible = false;
                    break;
            }

        }

        // Halt updates to the layout of the controllist.
        public unsafe void SuspendListLayout()
        {
            // Only the step from 0 to 1 suspends layout and sends message 0xB with wParam 0 to the
            // list's window; deeper calls only raise the count. Reading Handle creates the window
            // handle if it does not exist yet.
            if (mSuspendCount == 0)
            {
                mResultsList.SuspendLayout();
                IntPtr control_handle_ = mResultsList.Handle;
                Module1.SendMessageW((WindowHandle*)control_handle_.ToPointer(), 0xB, 0u, 0);
            }

            mSuspendCount++;
        }

        // Resume updates to the layout of the controllist.
        public unsafe void ResumeListLayout()
        {
            // Each call must match an earlier SuspendListLayout. Example: Suspend, Suspend,
            // Resume, Resume suspends on the first call and resumes only on the last, which then
            // sends 0xB with wParam 1 and refreshes.
            mSuspendCount--;
            if (mSuspendCount == 0)
            {
                mResultsList.ResumeLayout();

                IntPtr control_handle_ = mResultsList.Handle;
                Module1.SendMessageW((WindowHandle*)control_handle_.ToPointer(), 0xB, 1u, 0);

                // Refresh repaints the panel and its children at once, so changes made while
                // suspended are drawn.
                this.Refresh();
            }
        }

        // Get the advanced button.
        public PictureBox AdvancedButton
        {
            get
            {
                // These buttons belong to child controls and are returned as they are, so callers
                // can attach click handlers.
                return mTopRightButtons.OptionsButton;
            }
        }

        // Get the close button.
        public PictureBox CloseButton
        {
            get
            {
                return mTopRightButtons.CloseButton;
            }
        }

        // Get the refresh button.
        public PictureBox RefreshButton
        {
            get
            {
                // The refresh, more-items and stop buttons all come from the status panel.
                return mStatusPanel.RefreshButton;
            }
        }

        // Get the more items button.
        public PictureBox MoreItemsButton
        {
            get
            {
                return mStatusPanel.MoreItemsButton;
            }
        }

        // Get the stop button.
        public PictureBox StopButton
        {
            get
            {
                return mStatusPanel.StopButton;
            }
        }

        // Get the point of interest button.
        public ToolStripButton PoiButton
        {
            get
            {
                // The tool strip buttons are returned directly; callers changing Checked share
                // that state with SearchTypeAdded and SearchTypeRemoved.
                return mPoiButton;
            }
        }

        // Get the address button.
        public ToolStripButton AddressButton
        {
            get
            {
                return mAddressButton;
            }
        }

        // Get the user data button.
        public ToolStripButton UserDataButton
        {
            get
            {
                return mUserDataButton;
            }
        }

        // Get the named trail button.
        public ToolStripButton NamedTrailButton
        {
            get
            {
                return mNamedTrailsButton;
            }
        }

        // Get the location service button
        public ToolStripButton YelpButton
        {
            get
            {
                return mYelpButton;
            }
        }

        // Get the controllist
        public ControlListTable_t ResultsList
        {
            get
            {
                return mResultsList;
            }
        }

        // Context menu for the table.
        public ContextMenuStrip ResultsContextMenu
        {
            get
            {
                return mContextMenu;
            }
        }

        // 'Create Waypoint' menu item
        public ToolStripMenuItem CreateWaypointMenuItem
        {
            get
            {
                return mCreateWaypointMenuItem;
            }
        }

        // 'Add to Route' menu item
        public ToolStripMenuItem AddToTripMenuItem
        {
            get
            {
                return mAddToTripMenuItem;
            }
        }

        // 'Create Route from Trail' menu item
        public ToolStripMenuItem CreateRouteFromTrailMenuItem
        {
            get
            {
                return mCreateRouteFromTrailMenuItem;
            }
        }

        // 'Add Trail to Route' menu item
        public ToolStripMenuItem AddTrailToRouteMenuItem
        {
            get
            {
                return mAddNamedTrailToRouteMenuItem;
            }
        }

        // 'Create Route from Result' menu item
        public ToolStripMenuItem CreateRouteFromResultMenuItem
        {
            get
            {
                return mCreateRouteFromResultMenuItem;
            }
        }

        // 'AddToRoute' menu item
        public ToolStripMenuItem AddToRouteMenuItem
        {
            get
            {
                return mAddToRouteMenuItem;
            }
        }

        // 'ShowOnMap' menu item
        public ToolStripMenuItem ShowOnMapMenuItem
        {
            get
            {
                return mShowOnMapMenuItem;
            }
        }

        // 'Print' menu item
        public ToolStripMenuItem PrintMenuItem
        {
            get
            {
                return mPrintMenuItem;
            }
        }

        // 'More Info' menu item
        public ToolStripMenuItem MoreInfoMenuItem
        {
            get
            {
                // The 'More Info' item is backed by the field mOpenMenuItem.
                return mOpenMenuItem;
            }
        }

        // 'Start Trip From Here' menu item
        public ToolStripMenuItem StartTripFromHereMenuItem
        {
            get
            {
                return mStartTripFromHereToolStripMenuItem;
            }

        }

        // 'Start Trip To Here' menu item
        public ToolStripMenuItem StartTripToHereMenuItem
        {
            get
            {
                return mStartTripToHereToolStripMenuItem;
            }
        }

        #endregion

        #region Event handlers and overrides

        // Notifies that the more results column has been clicked.
        public event EventHandler MoreResultsClick
        {
            // Synchronized add and remove lock on the instance, so concurrent subscribers cannot
            // lose each other's delegates when Combine or Remove builds a new one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mMoreResultsClick = (EventHandler)Delegate.Combine(mMoreResultsClick, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mMoreResultsClick = (EventHandler)Delegate.Remove(mMoreResultsClick, value);
            }
        }

        protected void raise_MoreResultsClick(object aSender, EventArgs aArgs)
        {
            // A local copy is taken so that a handler removed between the null check and Invoke
            // cannot cause a call through null.
            EventHandler aHandler = mMoreResultsClick;
            if (aHandler != null)
            {
                aHandler.Invoke(aSender, aArgs);
            }
        }


        #endregion

        #region Private functions
        // This function was auto generated by win form designer.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindTopResultsPanel_t));
            this.mTopResultsLabel = new System.Windows.Forms.Label();
            this.mTopRightButtons = new FindHeaderButtons_t();
            this.mPoiButton = new System.Windows.Forms.ToolStripButton();
            this.mAddressButton = new System.Windows.Forms.ToolStripButton();
            this.mUserDataButton = new System.Windows.Forms.ToolStripButton();
            this.mNamedTrailsButton = new System.Windows.Forms.ToolStripButton();
            this.mYelpButton = new System.Windows.Forms.ToolStripButton();
            this.mStatusPanel = new FindStatusTable_t();
            this.mResultsList = new ControlListTable_t();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mStartTripFromHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStartTripToHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddToTripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateWaypointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateRouteFromTrailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddNamedTrailToRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateRouteFromResultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddToRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.TableLayoutPanel theHeaderTableLayout;
            theHeaderTableLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theMainTableLayout;
            theMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.ToolStrip theToolStrip;
            theToolStrip = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.Panel theScrollingPanel;
            theScrollingPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label theBorderLabel;
            theBorderLabel = new System.Windows.Forms.Label();
            theHeaderTableLayout.SuspendLayout();
            theMainTableLayout.SuspendLayout();
            theToolStrip.SuspendLayout();
            theScrollingPanel.SuspendLayout();
            this.mContextMenu.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(theHeaderTableLayout, "theHeaderTableLayout");
            theHeaderTableLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            theHeaderTableLayout.Controls.Add(this.mTopResultsLabel, 0, 0);
            theHeaderTableLayout.Controls.Add(this.mTopRightButtons, 1, 0);
            theHeaderTableLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            theHeaderTableLayout.Name = "theHeaderTableLayout";
            resources.ApplyResources(this.mTopResultsLabel, "mTopResultsLabel");
            this.mTopResultsLabel.AutoEllipsis = true;
            this.mTopResultsLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.mTopResultsLabel.Name = "mTopResultsLabel";
            resources.ApplyResources(this.mTopRightButtons, "mTopRightButtons");
            this.mTopRightButtons.Name = "mTopRightButtons";
            resources.ApplyResources(theMainTableLayout, "theMainTableLayout");
            theMainTableLayout.Controls.Add(theHeaderTableLayout, 0, 0);
            theMainTableLayout.Controls.Add(theToolStrip, 0, 1);
            theMainTableLayout.Controls.Add(this.mStatusPanel, 0, 2);
            theMainTableLayout.Controls.Add(theScrollingPanel, 0, 4);
            theMainTableLayout.Controls.Add(theBorderLabel, 0, 3);
            theMainTableLayout.Name = "theMainTableLayout";
            theToolStrip.BackColor = System.Drawing.SystemColors.Window;
            theToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            theToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            theToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mPoiButton, this.mAddressButton, this.mUserDataButton, this.mNamedTrailsButton, this.mYelpButton });
            theToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(theToolStrip, "theToolStrip");
            theToolStrip.Name = "theToolStrip";
            theToolStrip.TabStop = true;
            resources.ApplyResources(this.mPoiButton, "mPoiButton");
            this.mPoiButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mPoiButton.Name = "mPoiButton";
            resources.ApplyResources(this.mAddressButton, "mAddressButton");
            this.mAddressButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAddressButton.Name = "mAddressButton";
            resources.ApplyResources(this.mUserDataButton, "mUserDataButton");
            this.mUserDataButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mUserDataButton.Name = "mUserDataButton";
            resources.ApplyResources(this.mNamedTrailsButton, "mNamedTrailsButton");
            this.mNamedTrailsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mNamedTrailsButton.Name = "mNamedTrailsButton";
            resources.ApplyResources(this.mYelpButton, "mYelpButton");
            this.mYelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mYelpButton.Name = "mYelpButton";
            resources.ApplyResources(this.mStatusPanel, "mStatusPanel");
            this.mStatusPanel.Name = "mStatusPanel";
            resources.ApplyResources(theScrollingPanel, "theScrollingPanel");
            theScrollingPanel.Controls.Add(this.mResultsList);
            theScrollingPanel.Name = "theScrollingPanel";
            resources.ApplyResources(this.mResultsList, "mResultsList");
            this.mResultsList.ContextMenuStrip = this.mContextMenu;
            this.mResultsList.Name = "mResultsList";
            resources.ApplyResources(theBorderLabel, "theBorderLabel");
            theBorderLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            theBorderLabel.Name = "theBorderLabel";
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mStartTripFromHereToolStripMenuItem, this.mStartTripToHereToolStripMenuItem, this.mOpenMenuItem, this.mAddToTripMenuItem, this.mCreateWaypointMenuItem, this.mCreateRouteFromTrailMenuItem, this.mAddNamedTrailToRouteMenuItem, this.mCreateRouteFromResultMenuItem, this.mAddToRouteMenuItem, this.mShowOnMapMenuItem, this.mPrintMenuItem });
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
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(theMainTableLayout);
            this.Name = "FindTopResultsPanel_t";
            theHeaderTableLayout.ResumeLayout(false);
            theHeaderTableLayout.PerformLayout();
            theMainTableLayout.ResumeLayout(false);
            theMainTableLayout.PerformLayout();
            theToolStrip.ResumeLayout(false);
            theToolStrip.PerformLayout();
            theScrollingPanel.ResumeLayout(false);
            theScrollingPanel.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // Handle click on the 'More...' button.
        private void HandleMoreButtonClick(object aSender, EventArgs aArgs)
        {
            // The sender and arguments are forwarded unchanged to MoreResultsClick subscribers.
            raise_MoreResultsClick(aSender, aArgs);
        }

        // Cleanup.

        private void DisposeManagedResources()
        {
            // The context menu was created with this container, so disposing components disposes
            // the menu as well.
            if (components != null)
            {
                components.Dispose();
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // try/finally makes sure base.Dispose(true) still runs if disposing the components
                // throws.
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path only calls the base, leaving managed child objects untouched.
                base.Dispose(false);
            }
        }


        #endregion

        #region Private variables
        /// <summary>
        /// This is the backing delegate for MoreResultsClick and is null while nothing is
        /// subscribed.
        /// </summary>
        private System.EventHandler mMoreResultsClick;
        /// <summary>
        /// This holds the nesting depth of SuspendListLayout calls; layout is live only at 0.
        /// </summary>
        private uint mSuspendCount;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mTopResultsLabel;
        private FindHeaderButtons_t mTopRightButtons;
        private System.Windows.Forms.ToolStripButton mPoiButton;
        private System.Windows.Forms.ToolStripButton mAddressButton;
        private System.Windows.Forms.ToolStripButton mUserDataButton;
        private System.Windows.Forms.ToolStripButton mNamedTrailsButton;
        private System.Windows.Forms.ToolStripButton mYelpButton;
        private FindStatusTable_t mStatusPanel;
        private ControlListTable_t mResultsList;
        /// <summary>
        /// Maps each search type to its result header. ListForSearchType, SearchStarted,
        /// ClearResults, SearchTypeAdded and SearchTypeRemoved all read it.
        /// </summary>
        private Dictionary<SearchType_t, FindResultHeader_t> mHeaders;

        /// <summary>
        /// This menu is assigned as the results list's ContextMenuStrip.
        /// </summary>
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


        #endregion
    }
}
