/*
 * Offers two drop-down lists for choosing a point-of-interest category and sub-category, filled
 * from a native search-parameters block obtained from Module1. The Category and SubCategory
 * properties hold the selection. Setting one updates the matching combo and raises FilterChanged,
 * and a user's pick in a combo is routed back through these properties. A change of category
 * refills the sub-category list and picks its default. ResetComboBoxes rebuilds both lists when
 * the find controller's supported types change, or on ResetToDefault, keeping the earlier choice
 * where it is still offered. Pressing Enter in either combo raises StartSearch.
 */
namespace bc {
    using NativeInterop;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class FindPOIFilterPanel_t : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the FilterChanged subscribers, and the next field the StartSearch subscribers;
        /// each is null while it has none.
        /// </summary>
        private System.EventHandler mFilterChangedHandlers;
        private System.EventHandler mStartSearchHandlers;
        private System.Windows.Forms.ComboBox mCategoryComboBox;
        private System.Windows.Forms.ComboBox mSubCategoryComboBox;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Set once by the constructor and passed to every count, label and default call below.
        /// </summary>
        unsafe private mpl.SearchParameters_t* mSearchParameters;
        /// <summary>
        /// Category and sub-category numbers are matched against each PoiFilterTag_t's Item to find
        /// combo entries; both start at 0.
        /// </summary>
        private int mCategory;
        private int mSubCategory;
        /// <summary>
        /// Is true only while ResetToDefault runs, which makes ResetComboBoxes drop the earlier
        /// selection.
        /// </summary>
        private bool mSetToDefault;
        /// <summary>
        /// If InitializeComponent or the subscription throws, base.Dispose(true) runs before the
        /// exception leaves the constructor.
        /// </summary>
        unsafe public FindPOIFilterPanel_t() {
            mSearchParameters = (mpl.SearchParameters_t*)Module1.GetPoiSearchParameters();
            mCategory = 0;
            mSubCategory = 0;
            mSetToDefault = false;
            var initialized = false;
            try {
                InitializeComponent();
                Module1.GetFindController().SupportedTypesChanged += new System.EventHandler(HandleSupportedTypesChanged);
                initialized = true;
            } finally {
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }
        public void ResetToDefault() {
            mSetToDefault = true;
            ResetComboBoxes();
            mSetToDefault = false;
        }
        /// <summary>
        /// Setting an equal value does nothing and raises no event. Otherwise the combo is synced,
        /// the sub-category list is refilled for the new category and, if it has entries, the
        /// default sub-category is selected.
        /// </summary>
        unsafe public int Category {
            get {
                return mCategory;
            }
            set {
                if (value != mCategory) {
                    mCategory = value;
                    SetCategoryComboSelection();
                    PopulateSubCategoryCombo();
                    if (mSubCategoryComboBox.Items.Count > 0) {
                        // Writes the field directly rather than through SubCategory, so the whole
                        // change raises FilterChanged only once. If the new category has no
                        // sub-categories, the old sub-category value stays.
                        mSubCategory = Module1.GetDefaultSubCategory(mSearchParameters, mCategory);
                        SetSubCategoryComboSelection();
                    }
                    raise_FilterChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public int SubCategory {
            get {
                return mSubCategory;
            }
            set {
                if (value != mSubCategory) {
                    mSubCategory = value;
                    SetSubCategoryComboSelection();
                    raise_FilterChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public FindFilter_t Filter {
            get {
                // Builds a new filter from the current values on each read.
                return new MapFeatureFindFilter_t(Category, SubCategory);
            }
            // A map feature filter shows its category and sub-category; other filters change
            // nothing.
            set {
                var filter = value as MapFeatureFindFilter_t;
                if (filter != null) {
                    // Category is set first because its setter refills the sub-category list and
                    // picks a default. The following SubCategory assignment then overrides that
                    // default. A filter (5, 3) can therefore raise FilterChanged twice.
                    Category = (int)filter.Type;
                    SubCategory = (int)filter.Subtype;
                }
            }
        }
        public event System.EventHandler FilterChanged {
            add { lock(this) { mFilterChangedHandlers = System.Delegate.Combine(mFilterChangedHandlers, value) as EventHandler; } }
            remove { lock(this) { mFilterChangedHandlers = System.Delegate.Remove(mFilterChangedHandlers, value) as EventHandler; } }
        }

        protected void raise_FilterChanged(object value0, System.EventArgs value1) {
            System.EventHandler handlers = mFilterChangedHandlers;
            if (handlers != null) {
                handlers(value0, value1);
            }
        }

        public event System.EventHandler StartSearch {
            add { lock(this) { mStartSearchHandlers = System.Delegate.Combine(mStartSearchHandlers, value) as EventHandler; } }
            remove { lock(this) { mStartSearchHandlers = System.Delegate.Remove(mStartSearchHandlers, value) as EventHandler; } }
        }

        protected void raise_StartSearch(object value0, System.EventArgs value1) {
            System.EventHandler handlers = mStartSearchHandlers;
            if (handlers != null) {
                handlers(value0, value1);
            }
        }

		/// <summary>
		/// Disposes the components container if one was created.
		/// </summary>
		private void DisposeComponents() {
			if (this.components != null) {
				this.components.Dispose();
			}
		}

        /// <summary>
        /// Lays the two combos side by side in one table row. DropDownList style limits input to
        /// the listed entries.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.TableLayoutPanel theTopTableLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindPOIFilterPanel_t));
            mCategoryComboBox = new System.Windows.Forms.ComboBox();
            mSubCategoryComboBox = new System.Windows.Forms.ComboBox();
            theTopTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theTopTableLayout.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(theTopTableLayout, "theTopTableLayout");
            theTopTableLayout.Controls.Add(mCategoryComboBox, 0, 0);
            theTopTableLayout.Controls.Add(mSubCategoryComboBox, 1, 0);
            theTopTableLayout.Name = "theTopTableLayout";
            resources.ApplyResources(mCategoryComboBox, "mCategoryComboBox");
            mCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mCategoryComboBox.FormattingEnabled = true;
            mCategoryComboBox.Name = "mCategoryComboBox";
            mCategoryComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            mCategoryComboBox.SelectedIndexChanged += new System.EventHandler(HandleCategoryComboSelectedIndexChanged);
            resources.ApplyResources(mSubCategoryComboBox, "mSubCategoryComboBox");
            mSubCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mSubCategoryComboBox.FormattingEnabled = true;
            mSubCategoryComboBox.Name = "mSubCategoryComboBox";
            mSubCategoryComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(HandleKeyUp);
            mSubCategoryComboBox.SelectedIndexChanged += new System.EventHandler(HandleSubCategoryComboSelectedIndexChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theTopTableLayout);
            this.Name = "FindPOIFilterPanel_t";
            theTopTableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Routes the user's pick through the Category setter, which refills the sub-categories and
        /// raises FilterChanged.
        /// </summary>
        private void HandleCategoryComboSelectedIndexChanged(object sender, System.EventArgs e) {
            var selectedTag = mCategoryComboBox.SelectedItem as ah.PoiFilterTag_t;
            if (selectedTag != null) {
                Category = selectedTag.Item;
            }
        }

        private void HandleSubCategoryComboSelectedIndexChanged(object sender, System.EventArgs e) {
            var selectedTag = mSubCategoryComboBox.SelectedItem as ah.PoiFilterTag_t;
            if (selectedTag != null) {
                SubCategory = selectedTag.Item;
            }
        }

        /// <summary>
        /// Enter in either combo starts the search and is marked handled.
        /// </summary>
        private void HandleKeyUp(object aSender, System.Windows.Forms.KeyEventArgs aArgs) {
            if (aArgs.KeyCode == System.Windows.Forms.Keys.Return) {
                aArgs.Handled = true;
                raise_StartSearch(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the lists against the newly supported types, keeping the earlier selection
        /// where possible.
        /// </summary>
        private void HandleSupportedTypesChanged(object sender, System.EventArgs e) {
            ResetComboBoxes();
        }

        /// <summary>
        /// Remembers the selected tags (unless defaulting), refills the categories, then restores
        /// the earlier category if an entry with its Item still exists, or else falls back to 202.
        /// For example, an earlier category 7 that is no longer listed becomes 202.
        /// </summary>
        private void ResetComboBoxes() {
            var categoryDetach = new NativeInterop.Detach_t(mCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleCategoryComboSelectedIndexChanged));
            categoryDetach.Dispose();
            var subCategoryDetach = new NativeInterop.Detach_t(mSubCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleSubCategoryComboSelectedIndexChanged));
            subCategoryDetach.Dispose();
            ah.PoiFilterTag_t previousCategory = null;
            ah.PoiFilterTag_t previousSubCategory = null;
            // In default mode both remembered tags stay null, so the category always becomes 202
            // and the sub-category is the default for it.
            if (!mSetToDefault) {
                previousCategory = mCategoryComboBox.SelectedItem as ah.PoiFilterTag_t;
                previousSubCategory = mSubCategoryComboBox.SelectedItem as ah.PoiFilterTag_t;
            }
            PopulateCategoryCombo();
            if (previousCategory != null) {
                var found = false;
                foreach (object item in mCategoryComboBox.Items) {
                    var tag = item as ah.PoiFilterTag_t;
                    if (previousCategory.Item == tag.Item) {
                        Category = previousCategory.Item;
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    Category = 202;
                }
            } else {
                Category = 202;
            }
            // Needed because refilling the list clears the selection, and the Category setter
            // skips the combo when the value is unchanged.
            SetCategoryComboSelection();
            // The earlier sub-category is restored only if the rebuilt list still has it;
            // otherwise the default from the Category setter stays.
            if (previousSubCategory != null && mSubCategoryComboBox.Items.Count > 0) {
                foreach (object item in mSubCategoryComboBox.Items) {
                    var tag = item as ah.PoiFilterTag_t;
                    if (previousSubCategory.Item == tag.Item) {
                        SubCategory = previousSubCategory.Item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the categories the search parameters offer, without raising a selection change.
        /// </summary>
        unsafe private void PopulateCategoryCombo() {
            using (new NativeInterop.Detach_t(mCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleCategoryComboSelectedIndexChanged))) {
                mCategoryComboBox.Items.Clear();
                // Entries are added in native index order, 0 to count-1; Clear leaves nothing
                // selected.
                int count = Module1.PoiCategoryCount(mSearchParameters);
                for (int index = 0; index < count; ++index) {
                    mCategoryComboBox.Items.Add(new ah.PoiFilterTag_t(Module1.PoiCategoryLabel(mSearchParameters, index)));
                }
            }
        }

        /// <summary>
        /// Lists the sub-categories of the current category, without raising a selection change.
        /// </summary>
        unsafe private void PopulateSubCategoryCombo() {
            using (new NativeInterop.Detach_t(mSubCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleSubCategoryComboSelectedIndexChanged))) {
                mSubCategoryComboBox.Items.Clear();
                // The list depends on mCategory, so this must run after mCategory is updated.
                int count = Module1.PoiSubCategoryCount(mSearchParameters, mCategory);
                for (int index = 0; index < count; ++index) {
                    mSubCategoryComboBox.Items.Add(new ah.PoiFilterTag_t(Module1.PoiSubCategoryLabel(mSearchParameters, mCategory, index)));
                }
            }
        }

        private void SetCategoryComboSelection() {
            // Sets the index with the handler detached, as the populate methods do, so the setter
            // that called it is not re-entered.
            using (new NativeInterop.Detach_t(mCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleCategoryComboSelectedIndexChanged))) {
                SelectItem(mCategoryComboBox, mCategory);
            }
        }

        private void SetSubCategoryComboSelection() {
            using (new NativeInterop.Detach_t(mSubCategoryComboBox, "SelectedIndexChanged", new System.EventHandler(HandleSubCategoryComboSelectedIndexChanged))) {
                SelectItem(mSubCategoryComboBox, mSubCategory);
            }
        }

        /// <summary>
        /// Selects the first entry whose Item matches; with Items 10, 20, 30 and aItem 20, index 1
        /// is chosen. With no match the selection stays as it was.
        /// </summary>
        private static void SelectItem(System.Windows.Forms.ComboBox aComboBox, int aItem) {
            for (int index = 0; index < aComboBox.Items.Count; ++index) {
                var tag = aComboBox.Items[index] as ah.PoiFilterTag_t;
                if (tag != null && tag.Item == aItem) {
                    aComboBox.SelectedIndex = index;
                    return;
                }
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
                    DisposeComponents();
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
