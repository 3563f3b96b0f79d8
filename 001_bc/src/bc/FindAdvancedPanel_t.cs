/*
 * Shows a search panel where the user enters a location and picks one kind of search: top results,
 * points of interest, addresses, user data, named trails or Yelp. A picked kind becomes a
 * FindFilter_t through GenerateFilter, and SelectFromFilter loads a FindFilter_t back into the
 * controls. Every radio button reports to HandleSelectionChanged, which shows the POI filter panel
 * and the address filter only while their own button is checked. Pressing Enter or clicking Search
 * raises StartSearch, and subscribers can then ask GenerateFilter for the filter.
 */
namespace bc {
    using NativeInterop;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class FindAdvancedPanel_t : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the StartSearch subscribers; it is null while there are none.
        /// </summary>
        private System.EventHandler mStartSearchHandlers;
        /// <summary>
        /// Each member has an explicit value from 0 to 6, so reordering the members does not change
        /// the numbers.
        /// </summary>
        public enum AdvancedSearchType_t : int {
            eTop = 0,
            ePoint = 1,
            eAddress = 2,
            eNamedTrail = 3,
            eUserData = 4,
            Yelp = 5,
            eUnknown = 6,
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.TableLayoutPanel mMainTableLayoutPanel;
        private System.Windows.Forms.PictureBox mBackPictureBox;
        private System.Windows.Forms.Label mTitleLabel;
        private FindHeaderButtons_t mTopRightButtons;
        private AutoCompleteTextBox_t mLocationTextBox;
        private System.Windows.Forms.RadioButton mTopResultsRadioButton;
        private System.Windows.Forms.RadioButton mPoisRadioButton;
        private System.Windows.Forms.RadioButton mAddressesRadioButton;
        private System.Windows.Forms.RadioButton mUserDataRadioButton;
        private System.Windows.Forms.RadioButton mTrailsRadioButton;
        private System.Windows.Forms.RadioButton mYelpRadioButton;
        private System.Windows.Forms.Button mSearchButton;
        private System.Windows.Forms.Label mMoreOptionsLabel;
        private FindPOIFilterPanel_t mPoiFilterTableLayout;
        private AddressFindFilterControl_t mAddressFindFilter;
        private System.Drawing.Image mBackImage;
        private System.Drawing.Image mBackHighlightImage;
        /// <summary>
        /// The radio buttons are tested in a fixed order and the first checked one decides the
        /// filter; the POI and address choices hand back their sub-panel's Filter.
        /// </summary>
        public FindFilter_t GenerateFilter() {
            if (mPoisRadioButton.Checked) {
                return mPoiFilterTableLayout.Filter;
            }
            if (mAddressesRadioButton.Checked) {
                return mAddressFindFilter.Filter;
            }
            if (mUserDataRadioButton.Checked) {
                return new FindFilter_t(SearchType_t.eUserData);
            }
            if (mTrailsRadioButton.Checked) {
                return new FindFilter_t(SearchType_t.eNamedTrail);
            }
            if (mYelpRadioButton.Checked) {
                return new FindFilter_t(SearchType_t.eYelp);
            }
            // Reached when top results or no button is checked, so callers must handle a null
            // filter.
            return null;
        }
        /// <summary>
        /// Only the named-trail type has a button that can be shown; any other type is ignored.
        /// </summary>
        public void ShowSearchType(SearchType_t aSearchType) {
            if (aSearchType == SearchType_t.eNamedTrail) {
                mTrailsRadioButton.Visible = true;
            }
        }
        public void HideSearchType(SearchType_t aSearchType) {
            if (aSearchType == SearchType_t.eNamedTrail) {
                // Moves the check to the POI button first, so a hidden trail button is not left
                // selected, which would make GenerateFilter still build a trail filter.
                if (mTrailsRadioButton.Checked) {
                    mPoisRadioButton.Checked = true;
                }
                mTrailsRadioButton.Visible = false;
            }
        }
        /// <summary>
        /// Resets the POI panel first, so a later switch to points of interest starts from the
        /// default category.
        /// </summary>
        public void SelectTopResults() {
            mPoiFilterTableLayout.ResetToDefault();
            mTopResultsRadioButton.Checked = true;
        }
        /// <summary>
        /// Both sub-filters are reset before the switch, so the one not chosen holds no earlier
        /// values. For example, an address filter resets the POI panel, loads the address filter
        /// and checks the address button, which runs HandleSelectionChanged. aFilter must not be
        /// null because its SearchType is read.
        /// </summary>
        public void SelectFromFilter(FindFilter_t aFilter) {
            mAddressFindFilter.ResetToDefault();
            mPoiFilterTableLayout.ResetToDefault();
            switch (aFilter.SearchType) {
            case SearchType_t.ePoint:
                mPoiFilterTableLayout.Filter = aFilter;
                mPoisRadioButton.Checked = true;
                break;
            case SearchType_t.eAddress:
                mAddressFindFilter.Filter = aFilter;
                mAddressesRadioButton.Checked = true;
                break;
            case SearchType_t.eNamedTrail:
                // A hidden trail button is not checked, so the current selection stays as it is.
                if (mTrailsRadioButton.Visible) {
                    mTrailsRadioButton.Checked = true;
                }
                break;
            case SearchType_t.eUserData:
                // User data leaves the current radio selection unchanged.
                break;
            case SearchType_t.eYelp:
                mYelpRadioButton.Checked = true;
                break;
            }
        }
        public void ShowAddressFilterControl() {
            var filterSize = new System.Drawing.Size(300, 15);
            mAddressFindFilter.Size = filterSize;
            var minimumSize = new System.Drawing.Size(0, 15);
            mAddressFindFilter.MinimumSize = minimumSize;
            // The filter starts visible only if the address button is already checked; after that,
            // HandleSelectionChanged keeps it in step.
            mAddressFindFilter.Visible = mAddressesRadioButton.Checked;
            mAddressFindFilter.AutoSize = true;
            mAddressFindFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mAddressFindFilter.Dock = System.Windows.Forms.DockStyle.Top;
            var backColor = System.Drawing.SystemColors.Window;
            mAddressFindFilter.BackColor = backColor;
            // Places the filter in row 19 of the main table; HideAddressFilterControl removes it
            // again.
            mMainTableLayoutPanel.Controls.Add(mAddressFindFilter, 0, 19);
        }
        public void HideAddressFilterControl() {
            mMainTableLayoutPanel.Controls.Remove(mAddressFindFilter);
        }
        public System.Windows.Forms.Button SearchButton {
            get {
                return mSearchButton;
            }
        }
        public System.Windows.Forms.PictureBox CloseButton {
            get {
                return mTopRightButtons.CloseButton;
            }
        }
        public System.Windows.Forms.PictureBox BackButton {
            get {
                return mBackPictureBox;
            }
        }
        public AutoCompleteTextBox_t LocationTextBox {
            get {
                return mLocationTextBox;
            }
        }
        public event System.EventHandler StartSearch {
            // Both accessors lock on the panel, so concurrent subscribes and unsubscribes do not
            // lose a handler.
            add { lock(this) { mStartSearchHandlers = System.Delegate.Combine(mStartSearchHandlers, value) as EventHandler; } }
            remove { lock(this) { mStartSearchHandlers = System.Delegate.Remove(mStartSearchHandlers, value) as EventHandler; } }
        }

        protected void raise_StartSearch(object value0, System.EventArgs value1) {
            // Copies the delegate to a local first, so a removal between the null check and the
            // call cannot leave it null.
            System.EventHandler handlers = mStartSearchHandlers;
            if (handlers != null) {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Builds a header row with the back image, title and top-right buttons, then fills rows 0
        /// to 12 of the main table: location label and box, the search-for label, six radio
        /// buttons, Search, the more-options label and the POI panel. Layout is suspended until all
        /// controls are set.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindAdvancedPanel_t));
            mBackPictureBox = new System.Windows.Forms.PictureBox();
            mTopRightButtons = new FindHeaderButtons_t();
            mTitleLabel = new System.Windows.Forms.Label();
            mPoisRadioButton = new System.Windows.Forms.RadioButton();
            mMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            mLocationTextBox = new AutoCompleteTextBox_t();
            mTopResultsRadioButton = new System.Windows.Forms.RadioButton();
            mAddressesRadioButton = new System.Windows.Forms.RadioButton();
            mUserDataRadioButton = new System.Windows.Forms.RadioButton();
            mTrailsRadioButton = new System.Windows.Forms.RadioButton();
            mYelpRadioButton = new System.Windows.Forms.RadioButton();
            mSearchButton = new System.Windows.Forms.Button();
            mMoreOptionsLabel = new System.Windows.Forms.Label();
            mPoiFilterTableLayout = new FindPOIFilterPanel_t();
            mToolTip = new System.Windows.Forms.ToolTip(components);
            System.Windows.Forms.TableLayoutPanel theSearchPanelHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theLocation;
            System.Windows.Forms.Label theSearchForLabel = new System.Windows.Forms.Label();
            theLocation = new System.Windows.Forms.Label();
            theSearchPanelHeaderLayout.SuspendLayout();
            System.ComponentModel.ISupportInitialize backPictureBoxInit = mBackPictureBox as System.ComponentModel.ISupportInitialize; backPictureBoxInit.BeginInit();
            mMainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(theSearchPanelHeaderLayout, "theSearchPanelHeaderLayout");
            var headerBackColor = System.Drawing.SystemColors.ControlDarkDark;
            theSearchPanelHeaderLayout.BackColor = headerBackColor;
            theSearchPanelHeaderLayout.Controls.Add(mBackPictureBox, 0, 0);
            theSearchPanelHeaderLayout.Controls.Add(mTopRightButtons, 2, 0);
            theSearchPanelHeaderLayout.Controls.Add(mTitleLabel, 1, 0);
            theSearchPanelHeaderLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            theSearchPanelHeaderLayout.Name = "theSearchPanelHeaderLayout";
            resources.ApplyResources(mBackPictureBox, "mBackPictureBox");
            mBackPictureBox.Name = "mBackPictureBox";
            mBackPictureBox.TabStop = false;
            mBackPictureBox.MouseEnter += new System.EventHandler(HandleBackMouseEnter);
            mBackPictureBox.MouseLeave += new System.EventHandler(HandleBackMouseLeave);
            resources.ApplyResources(mTopRightButtons, "mTopRightButtons");
            mTopRightButtons.Name = "mTopRightButtons";
            resources.ApplyResources(mTitleLabel, "mTitleLabel");
            mTitleLabel.AutoEllipsis = true;
            var titleForeColor = System.Drawing.SystemColors.ControlLightLight;
            mTitleLabel.ForeColor = titleForeColor;
            mTitleLabel.Name = "mTitleLabel";
            resources.ApplyResources(theSearchForLabel, "theSearchForLabel");
            theSearchForLabel.Name = "theSearchForLabel";
            resources.ApplyResources(theLocation, "theLocation");
            theLocation.Name = "theLocation";
            resources.ApplyResources(mPoisRadioButton, "mPoisRadioButton");
            mPoisRadioButton.Name = "mPoisRadioButton";
            mPoisRadioButton.TabStop = true;
            mPoisRadioButton.UseVisualStyleBackColor = true;
            mPoisRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            resources.ApplyResources(mMainTableLayoutPanel, "mMainTableLayoutPanel");
            mMainTableLayoutPanel.Controls.Add(theSearchPanelHeaderLayout, 0, 0);
            mMainTableLayoutPanel.Controls.Add(theLocation, 0, 1);
            mMainTableLayoutPanel.Controls.Add(mLocationTextBox, 0, 2);
            mMainTableLayoutPanel.Controls.Add(theSearchForLabel, 0, 3);
            mMainTableLayoutPanel.Controls.Add(mTopResultsRadioButton, 0, 4);
            mMainTableLayoutPanel.Controls.Add(mPoisRadioButton, 0, 5);
            mMainTableLayoutPanel.Controls.Add(mAddressesRadioButton, 0, 6);
            mMainTableLayoutPanel.Controls.Add(mUserDataRadioButton, 0, 7);
            mMainTableLayoutPanel.Controls.Add(mTrailsRadioButton, 0, 8);
            mMainTableLayoutPanel.Controls.Add(mYelpRadioButton, 0, 9);
            mMainTableLayoutPanel.Controls.Add(mSearchButton, 0, 10);
            mMainTableLayoutPanel.Controls.Add(mMoreOptionsLabel, 0, 11);
            mMainTableLayoutPanel.Controls.Add(mPoiFilterTableLayout, 0, 12);
            mMainTableLayoutPanel.Name = "mMainTableLayoutPanel";
            resources.ApplyResources(mLocationTextBox, "mLocationTextBox");
            mLocationTextBox.Name = "mLocationTextBox";
            mLocationTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mTopResultsRadioButton, "mTopResultsRadioButton");
            mTopResultsRadioButton.Name = "mTopResultsRadioButton";
            mTopResultsRadioButton.TabStop = true;
            mTopResultsRadioButton.UseVisualStyleBackColor = true;
            mTopResultsRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            mTopResultsRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mAddressesRadioButton, "mAddressesRadioButton");
            mAddressesRadioButton.Name = "mAddressesRadioButton";
            mAddressesRadioButton.TabStop = true;
            mAddressesRadioButton.UseVisualStyleBackColor = true;
            mAddressesRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            mAddressesRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mUserDataRadioButton, "mUserDataRadioButton");
            mUserDataRadioButton.Name = "mUserDataRadioButton";
            mUserDataRadioButton.TabStop = true;
            mUserDataRadioButton.UseVisualStyleBackColor = true;
            mUserDataRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            mUserDataRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mTrailsRadioButton, "mTrailsRadioButton");
            mTrailsRadioButton.Name = "mTrailsRadioButton";
            mTrailsRadioButton.TabStop = true;
            mTrailsRadioButton.UseVisualStyleBackColor = true;
            mTrailsRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            mTrailsRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mYelpRadioButton, "mYelpRadioButton");
            mYelpRadioButton.Name = "mYelpRadioButton";
            mYelpRadioButton.TabStop = true;
            mYelpRadioButton.UseVisualStyleBackColor = true;
            mYelpRadioButton.CheckedChanged += new System.EventHandler(HandleSelectionChanged);
            mYelpRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            resources.ApplyResources(mSearchButton, "mSearchButton");
            mSearchButton.Name = "mSearchButton";
            mSearchButton.UseVisualStyleBackColor = true;
            mSearchButton.Click += new System.EventHandler(HandleSearchClicked);
            resources.ApplyResources(mMoreOptionsLabel, "mMoreOptionsLabel");
            mMoreOptionsLabel.Name = "mMoreOptionsLabel";
            resources.ApplyResources(mPoiFilterTableLayout, "mPoiFilterTableLayout");
            mPoiFilterTableLayout.Name = "mPoiFilterTableLayout";
            var panelBackColor = System.Drawing.SystemColors.Window;
            this.BackColor = panelBackColor;
            this.Controls.Add(mMainTableLayoutPanel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this, "$this");
            this.Name = "FindAdvancedPanel_t";
            theSearchPanelHeaderLayout.ResumeLayout(false);
            theSearchPanelHeaderLayout.PerformLayout();
            backPictureBoxInit.EndInit();
            mMainTableLayoutPanel.ResumeLayout(false);
            mMainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void HandleKeyUp(object aSender, System.Windows.Forms.KeyEventArgs aArgs) {
            if (aArgs.KeyCode == System.Windows.Forms.Keys.Return) {
                // When the location box's autocomplete list is open, Enter is left unhandled so
                // the list can take the suggestion; everywhere else, Enter starts the search.
                if (aSender != mLocationTextBox || !mLocationTextBox.CustomAutoComplete.IsListVisible) {
                    aArgs.Handled = true;
                    raise_StartSearch(this, System.EventArgs.Empty);
                }
            }
        }

        private void HandleSearchClicked(object aSender, System.EventArgs aArgs) {
            raise_StartSearch(this, System.EventArgs.Empty);
        }

        private void HandleResetClicked(object sender, System.EventArgs e) {
            mAddressFindFilter.ResetToDefault();
        }

        /// <summary>
        /// Runs for both the button being unchecked and the one being checked. Visibility is worked
        /// out from the current state, so both calls give the same layout; only the checked button
        /// copies its Tag to Search.
        /// </summary>
        private void HandleSelectionChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.RadioButton radioButton = sender as System.Windows.Forms.RadioButton;
            if (radioButton != null) {
                // Suspending layout makes the three visibility changes reflow the table once.
                mMainTableLayoutPanel.SuspendLayout();
                mMoreOptionsLabel.Visible = mPoisRadioButton.Checked || mAddressesRadioButton.Checked;
                mPoiFilterTableLayout.Visible = mPoisRadioButton.Checked;
                mAddressFindFilter.Visible = mAddressesRadioButton.Checked;
                mMainTableLayoutPanel.ResumeLayout();
                if (radioButton.Checked) {
                    mSearchButton.Tag = radioButton.Tag;
                }
            }
        }

        /// <summary>
        /// Swaps in the highlighted back image while the pointer is over it; leaving restores the
        /// normal image.
        /// </summary>
        private void HandleBackMouseEnter(object aSender, System.EventArgs aArgs) {
            mBackPictureBox.Image = mBackHighlightImage;
        }

        private void HandleBackMouseLeave(object aSender, System.EventArgs aArgs) {
            mBackPictureBox.Image = mBackImage;
        }

        /// <summary>
        /// Disposes the components container, which owns the tooltip.
        /// </summary>
        private void aavd() {
            if (components != null) {
                components.Dispose();
            }
        }

        /// <summary>
        /// Releasing base resources in finally means they are freed even if disposing the container
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    aavd();
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
