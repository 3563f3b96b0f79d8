/*
 * Shows and edits the categories of a list of waypoints. Bind stores the list, fills the TagBox_t
 * with the union of their categories, and subscribes to tag removal and to database transactions.
 * ClearControl reverses all of that and uses a non-null mWaypoints as its sign of being bound.
 * Typing a name and pressing Return or the add button adds it to every waypoint and to a
 * most-recent-first history, which also feeds the autocomplete: a search request fills
 * mMatchedCategories, and item requests then read it by index. The panel is rebuilt from the
 * waypoints whenever this tab is selected or a transaction completes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    partial class CategoriesPropertyPage_t : NativeInterop.ClearableTabPage_t
    {
        private TableLayoutPanel mOuterLayout;
        private AutoCompleteTextBox_t mTextBox;
        private TagBox_t mCategoriesPanel;
        private Button mAddCategoryButton;
        private Label mDescriptionLabel;
        private TabControl mParent;
        /// <summary>
        /// Results of the last autocomplete search, read back by index in
        /// HandleAutoCompleteCategoryItemRequest.
        /// </summary>
        private List<string> mMatchedCategories = new List<string>();
        private AutoCompleteController_t mCustomAutoCompleteController = new AutoCompleteController_t();
        private List<WaypointTag_t> mWaypoints = null;

        public CategoriesPropertyPage_t()
        {
            // Cleared only after every step succeeds; if anything throws, the finally block
            // disposes the half-built page before the exception leaves the constructor.
            bool dispose = true;
            try
            {
                InitializeComponent();

                if (Module1.GetUserSettings().ApplicationOptions.LastAddedWaypointCategories == null)
                {
                    // Created here so later history reads, removals and inserts always find a
                    // list.
                    Module1.GetUserSettings().ApplicationOptions.LastAddedWaypointCategories = new List<string>();
                }

                mCustomAutoCompleteController.SearchRequest += new AutoCompleteSearchRequestHandler_t(HandleAutoCompleteCategoryRequest);
                mCustomAutoCompleteController.ItemRequest += new AutoCompleteItemRequestHandler_t(HandleAutoCompleteCategoryItemRequest);

                mTextBox.CustomAutoComplete = mCustomAutoCompleteController;

                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    base.Dispose(true);
                }
            }
        }

        public void Initialize(TabControl aParent)
        {
            mParent = aParent;
            // Lets the page refresh whenever its parent switches to it.
            mParent.Selecting += HandleTabSelecting;
        }

        unsafe public void Bind(List<WaypointTag_t> aWaypoints)
        {
            // Drops any previous binding first, so handlers are not added twice and the old list
            // gets no more edits.
            ClearControl();

            mWaypoints = aWaypoints;
            this.SuspendLayout();
            Reinitialize();
            this.ResumeLayout();

            mCategoriesPanel.RemoveClick += HandleCategoryRemoved;

            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        unsafe public override void ClearControl()
        {
            // There is nothing to undo while unbound, which also makes repeated calls harmless.
            if (mWaypoints != null)
            {
                mWaypoints = null;
                mCategoriesPanel.RemoveClick -= HandleCategoryRemoved;
                mCategoriesPanel.Clear();
                mTextBox.Text = string.Empty;
                mCustomAutoCompleteController.CloseDropDown();

                Module1.GetSelection().DatabaseEvents().TransactionComplete -= HandleTransactionComplete;
            }
        }

        public void Closing()
        {
            // Clears the typed text and the suggestions without unbinding the waypoints.
            mTextBox.Text = string.Empty;
            mCustomAutoCompleteController.CloseDropDown();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesPropertyPage_t));
            this.mOuterLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDescriptionLabel = new System.Windows.Forms.Label();
            this.mTextBox = new AutoCompleteTextBox_t();
            this.mCategoriesPanel = new TagBox_t();
            this.mAddCategoryButton = new System.Windows.Forms.Button();
            this.mOuterLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOuterLayout
            // 
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Controls.Add(this.mDescriptionLabel, 0, 0);
            this.mOuterLayout.Controls.Add(this.mTextBox, 0, 2);
            this.mOuterLayout.Controls.Add(this.mCategoriesPanel, 0, 1);
            this.mOuterLayout.Controls.Add(this.mAddCategoryButton, 1, 2);
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // mDescriptionLabel
            // 
            resources.ApplyResources(this.mDescriptionLabel, "mDescriptionLabel");
            this.mOuterLayout.SetColumnSpan(this.mDescriptionLabel, 2);
            this.mDescriptionLabel.Name = "mDescriptionLabel";
            // 
            // mTextBox
            // 
            this.mTextBox.AcceptsReturn = true;
            this.mTextBox.AcceptsTab = true;
            resources.ApplyResources(this.mTextBox, "mTextBox");
            this.mTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.mTextBox.Name = "mTextBox";
            this.mTextBox.KeyUp += HandleTextBoxKeyUp;
            // 
            // mCategoriesPanel
            // 
            resources.ApplyResources(this.mCategoriesPanel, "mCategoriesPanel");
            this.mCategoriesPanel.BorderStyle = BorderStyle.FixedSingle;
            this.mOuterLayout.SetColumnSpan(this.mCategoriesPanel, 2);
            this.mCategoriesPanel.Name = "mCategoriesPanel";
            // 
            // mAddCategoryButton
            // 
            resources.ApplyResources(this.mAddCategoryButton, "mAddCategoryButton");
            this.mAddCategoryButton.Name = "mAddCategoryButton";
            this.mAddCategoryButton.UseVisualStyleBackColor = true;
            this.mAddCategoryButton.Click += HandleAddCategoryClicked;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mOuterLayout);
            this.Name = "CategoriesPropertyPage_t";
            this.mOuterLayout.ResumeLayout(false);
            this.mOuterLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleAddCategoryClicked(object aSender, EventArgs aArgs)
        {
            AddCategoryToWaypoint();
        }

        private void HandleTextBoxKeyUp(object aSender, KeyEventArgs aArgs)
        {
            if (aArgs.KeyCode == Keys.Return)
            {
                AddCategoryToWaypoint();
            }
        }

        /// <summary>
        /// Adds the typed category to every bound waypoint, shows it on the panel and puts it at
        /// the front of the category history; empty input and a category shown already do nothing.
        /// </summary>
        private void AddCategoryToWaypoint()
        {
            // Surrounding spaces are dropped, so "  Hiking " becomes "Hiking", and blank input
            // stops here with the box untouched.
            string categoryName = mTextBox.Text.Trim();
            if (mWaypoints == null || categoryName.Length == 0)
            {
                return;
            }
            mTextBox.Text = string.Empty;
            mCustomAutoCompleteController.CloseDropDown();
            // The box is emptied even for a name already shown; only the add is skipped. The check
            // is case-sensitive, so "hiking" is added next to "Hiking".
            if (mCategoriesPanel.Contains(categoryName))
            {
                return;
            }
            mCategoriesPanel.Add(new NativeInterop.TagPair(categoryName, categoryName));
            Module1.AddCategory(mWaypoints, categoryName);
            List<string> history = Module1.GetUserSettings().ApplicationOptions.LastAddedWaypointCategories;
            // Removing and then inserting moves an existing name to the front: history A, B, C
            // after adding B becomes B, A, C, with no duplicate.
            history.Remove(categoryName);
            history.Insert(0, categoryName);
        }

        /// <summary>
        /// Shows the categories of all bound waypoints, each name once.
        /// </summary>
        private void Reinitialize()
        {
            List<NativeInterop.TagPair> tags = new List<NativeInterop.TagPair>();
            if (mWaypoints != null)
            {
                // Names are kept in order of first appearance, so a category held by several
                // waypoints shows once; with no waypoints the panel is emptied.
                List<string> names = new List<string>();
                foreach (WaypointTag_t waypoint in mWaypoints)
                {
                    foreach (string name in waypoint.UserCategories)
                    {
                        if (!names.Contains(name))
                        {
                            names.Add(name);
                            tags.Add(new NativeInterop.TagPair(name, name));
                        }
                    }
                }
            }
            mCategoriesPanel.Set(tags);
        }

        void HandleCategoryRemoved(object aSender, EventArgs aArgs)
        {
            // TagBox_t passes the TagPair as sender, not the item control.
            NativeInterop.TagPair category = (NativeInterop.TagPair)aSender;
            string categoryName = category.Second;
            mCategoriesPanel.Remove(category);
            Module1.RemoveCategory(mWaypoints, categoryName);
        }

        void HandleTabSelecting(object sender, TabControlCancelEventArgs aArgs)
        {
            // Selecting fires for every page of the parent, but only a switch to this page
            // triggers a rebuild.
            if (object.ReferenceEquals(aArgs.TabPage, this))
            {
                Reinitialize();
            }
        }

        unsafe private void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
        {
            // Any completed transaction rebuilds the panel; the change details are not examined.
            Reinitialize();
        }

        void HandleAutoCompleteCategoryRequest(AutoCompleteSearchRequestArgs_t aArgs)
        {
            mMatchedCategories.Clear();
            // Empty input gives no suggestions. Otherwise the match is a case-insensitive prefix,
            // so "hi" matches "Hiking", and matches keep history order, most recent first.
            if (!string.IsNullOrEmpty(aArgs.InputText))
            {
               foreach (string category in Module1.GetUserSettings().ApplicationOptions.LastAddedWaypointCategories)
               {
                  if (category.ToUpper().StartsWith(aArgs.InputText.ToUpper()))
                  {
                     mMatchedCategories.Add(category);
                  }
               }
            }
        }

        void HandleAutoCompleteCategoryItemRequest(AutoCompleteItemRequestArgs_t aArgs)
        {
            int itemId = aArgs.ItemId;
            // An index past the last match leaves MatchText as it was.
            if (mMatchedCategories != null && itemId < mMatchedCategories.Count)
            {
                aArgs.MatchText = mMatchedCategories[itemId];
            }
        }
    }
}
