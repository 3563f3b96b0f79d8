/*
 * A Windows Forms user control that edits an adventure search filter: minimum rating, length
 * range, duration range, difficulty range, created-date range, author and activity, each laid out
 * as a row of a table. The Filter property converts between these widgets and an
 * AdventureFindFilter_t. When Filter is set, each field goes through a set_ method that maps the
 * stored value to a widget state and then disposes the value it was given. Edits reach subscribers
 * through two events. A combo box selection raises FilterChanged at once. Typed edits set the
 * shared mPendingTextChange flag, and are reported only when the user presses Return or the text
 * box loses focus. Return also raises StartSearch.
 */
using System;

namespace bc
{
    internal partial class AdventureFindFilterControl_t : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Delegate list behind FilterChanged; it stays null until the first handler is added.
        /// </summary>
        private System.EventHandler mFilterChangedHandler;
        private System.EventHandler mStartSearchHandler;

        /// <summary>
        /// The accessors are marked Synchronized, so adds and removes on one instance lock that
        /// instance and never interleave.
        /// </summary>
        public event System.EventHandler FilterChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine builds a new multicast delegate. With a null first argument the
                // result is just the handler being added.
                this.mFilterChangedHandler = (System.EventHandler)System.Delegate.Combine(this.mFilterChangedHandler, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mFilterChangedHandler = (System.EventHandler)System.Delegate.Remove(this.mFilterChangedHandler, value);
            }
        }

        /// <summary>
        /// The field is copied to a local first, so a handler removed between the null check and
        /// the call cannot make the invoke fail.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_FilterChanged(System.Object value0, System.EventArgs value1)
        {
            System.EventHandler handler = this.mFilterChangedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Raised on Return, in either a text box or a combo box, to ask for the search to run.
        /// </summary>
        public event System.EventHandler StartSearch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mStartSearchHandler = (System.EventHandler)System.Delegate.Combine(this.mStartSearchHandler, value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mStartSearchHandler = (System.EventHandler)System.Delegate.Remove(this.mStartSearchHandler, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_StartSearch(System.Object value0, System.EventArgs value1)
        {
            System.EventHandler handler = this.mStartSearchHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// On the disposing path, ReleaseResources runs before the base dispose, and the finally
        /// makes sure the base still runs if it throws. The finalizer path goes only to
        /// base.Dispose(false).
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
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

        #region Generated Source

        private System.Windows.Forms.TextBox mActivityTextBox;
        private System.Windows.Forms.ComboBox mActivityComboBox;
        private System.Windows.Forms.Label mActivityLabel;
        private System.Windows.Forms.Label mMinRatingLabel;
        private System.Windows.Forms.TableLayoutPanel mTableLayout;
        private NumericTextBox_t mDurationHighTextBox;
        private NumericTextBox_t mDurationLowTextBox;
        private System.Windows.Forms.Label mDurationUnitsLabel;
        private System.Windows.Forms.Label mDurationToLabel;
        private System.Windows.Forms.TextBox mCreatedByTextBox;
        private System.Windows.Forms.Label mCreatedByLabel;
        private System.Windows.Forms.ComboBox mCreatedDateRangeComboBox;
        private System.Windows.Forms.Label mCreatedDateRangeLabel;
        private System.Windows.Forms.Label mMinRatingUnits;
        private System.Windows.Forms.Label mDifficultyToLabel;
        private System.Windows.Forms.ComboBox mMinRatingComboBox;
        private System.Windows.Forms.Label mLengthUnitsLabel;
        private System.Windows.Forms.Label mLengthToLabel;
        private NumericTextBox_t mLengthLowTextBox;
        private NumericTextBox_t mLengthHighTextBox;
        private System.Windows.Forms.Label mDurationLabel;
        private System.Windows.Forms.Label mDifficultyLabel;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Label mLengthLabel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox mDifficultyLowComboBox;
        private System.Windows.Forms.ComboBox mDifficultyHighComboBox;
        /// <summary>
        /// True while typed text has changed since FilterChanged was last raised. It is cleared
        /// when that event fires, and by a combo selection change or a reset.
        /// </summary>
        private System.Boolean mPendingTextChange;

        /// <summary>
        /// The outer table holds one row per filter: rating 0, length 1, duration 2, difficulty 3,
        /// created date 4, created by 5 and activity 6. The nested range panels span two columns.
        /// Text boxes get KeyUp and LostFocus handlers; combo boxes get SelectedIndexChanged and
        /// KeyUp. Layout stays suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventureFindFilterControl_t));
            this.mDurationUnitsLabel = new System.Windows.Forms.Label();
            this.mDurationToLabel = new System.Windows.Forms.Label();
            this.mDurationLowTextBox = new NumericTextBox_t();
            this.mDurationHighTextBox = new NumericTextBox_t();
            this.mDifficultyToLabel = new System.Windows.Forms.Label();
            this.mDifficultyLowComboBox = new System.Windows.Forms.ComboBox();
            this.mDifficultyHighComboBox = new System.Windows.Forms.ComboBox();
            this.mMinRatingUnits = new System.Windows.Forms.Label();
            this.mMinRatingComboBox = new System.Windows.Forms.ComboBox();
            this.mLengthUnitsLabel = new System.Windows.Forms.Label();
            this.mLengthToLabel = new System.Windows.Forms.Label();
            this.mLengthLowTextBox = new NumericTextBox_t();
            this.mLengthHighTextBox = new NumericTextBox_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mActivityLabel = new System.Windows.Forms.Label();
            this.mMinRatingLabel = new System.Windows.Forms.Label();
            this.mCreatedDateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.mLengthLabel = new System.Windows.Forms.Label();
            this.mDurationLabel = new System.Windows.Forms.Label();
            this.mDifficultyLabel = new System.Windows.Forms.Label();
            this.mCreatedDateRangeLabel = new System.Windows.Forms.Label();
            this.mCreatedByLabel = new System.Windows.Forms.Label();
            this.mCreatedByTextBox = new System.Windows.Forms.TextBox();
            this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mActivityComboBox = new System.Windows.Forms.ComboBox();
            this.mActivityTextBox = new System.Windows.Forms.TextBox();
            System.Windows.Forms.TableLayoutPanel theDurationFilterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theDifficultyFilterLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theMinimumRatingLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theLengthFilterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theDurationFilterLayoutPanel.SuspendLayout();
            theDifficultyFilterLayout.SuspendLayout();
            theMinimumRatingLayout.SuspendLayout();
            theLengthFilterLayoutPanel.SuspendLayout();
            this.mTableLayout.SuspendLayout();
            this.SuspendLayout();

            // 
            // Duration filter controls and settings
            // 
            resources.ApplyResources(theDurationFilterLayoutPanel, "theDurationFilterLayoutPanel");
            this.mTableLayout.SetColumnSpan(theDurationFilterLayoutPanel, 2);
            theDurationFilterLayoutPanel.Controls.Add(this.mDurationUnitsLabel, 3, 0);
            theDurationFilterLayoutPanel.Controls.Add(this.mDurationToLabel, 1, 0);
            theDurationFilterLayoutPanel.Controls.Add(this.mDurationLowTextBox, 0, 0);
            theDurationFilterLayoutPanel.Controls.Add(this.mDurationHighTextBox, 2, 0);
            theDurationFilterLayoutPanel.Name = "theDurationFilterLayoutPanel";
            // 
            // Duration Unit Label
            // 
            resources.ApplyResources(this.mDurationUnitsLabel, "mDurationUnitsLabel");
            this.mDurationUnitsLabel.Name = "mDurationUnitsLabel";
            // 
            // Duration To Label
            // 
            resources.ApplyResources(this.mDurationToLabel, "mDurationToLabel");
            this.mDurationToLabel.Name = "mDurationToLabel";
            // 
            // Duration Low TextBox
            // 
            resources.ApplyResources(this.mDurationLowTextBox, "mDurationLowTextBox");
            this.mDurationLowTextBox.Name = "mDurationLowTextBox";
            this.mDurationLowTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTextBoxKeyUp);
            this.mDurationLowTextBox.LostFocus += new System.EventHandler(this.HandleTextBoxLostFocus);
            // 
            // Duration High TextBox
            // 
            resources.ApplyResources(this.mDurationHighTextBox, "mDurationHighTextBox");
            this.mDurationHighTextBox.Name = "mDurationHighTextBox";
            this.mDurationHighTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTextBoxKeyUp);
            this.mDurationHighTextBox.LostFocus += new System.EventHandler(this.HandleTextBoxLostFocus);
            // 
            // Difficulty filter controls and settings
            // 
            resources.ApplyResources(theDifficultyFilterLayout, "theDifficultyFilterLayout");
            this.mTableLayout.SetColumnSpan(theDifficultyFilterLayout, 2);
            theDifficultyFilterLayout.Controls.Add(this.mDifficultyToLabel, 1, 0);
            theDifficultyFilterLayout.Controls.Add(this.mDifficultyLowComboBox, 0, 0);
            theDifficultyFilterLayout.Controls.Add(this.mDifficultyHighComboBox, 2, 0);
            theDifficultyFilterLayout.Name = "theDifficultyFilterLayout";
            // 
            // Difficulty To Label
            // 
            resources.ApplyResources(this.mDifficultyToLabel, "mDifficultyToLabel");
            this.mDifficultyToLabel.Name = "mDifficultyToLabel";
            // 
            // Difficulty Low ComboBox
            // 
            this.mDifficultyLowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDifficultyLowComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mDifficultyLowComboBox, "mDifficultyLowComboBox");
            this.mDifficultyLowComboBox.Name = "mDifficultyLowComboBox";
            this.mDifficultyLowComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxSelectedIndexChanged);
            this.mDifficultyLowComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleComboBoxKeyUp);
            // 
            // Difficulty High ComboBox
            // 
            this.mDifficultyHighComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDifficultyHighComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mDifficultyHighComboBox, "mDifficultyHighComboBox");
            this.mDifficultyHighComboBox.Name = "mDifficultyHighComboBox";
            this.mDifficultyHighComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxSelectedIndexChanged);
            this.mDifficultyHighComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleComboBoxKeyUp);
            // 
            // Minimum Rating filter controls and settings
            // 
            resources.ApplyResources(theMinimumRatingLayout, "theMinimumRatingLayout");
            this.mTableLayout.SetColumnSpan(theMinimumRatingLayout, 2);
            theMinimumRatingLayout.Controls.Add(this.mMinRatingUnits, 1, 0);
            theMinimumRatingLayout.Controls.Add(this.mMinRatingComboBox, 0, 0);
            theMinimumRatingLayout.Name = "theMinimumRatingLayout";
            // 
            // Minimum Rating Unit Label
            // 
            resources.ApplyResources(this.mMinRatingUnits, "mMinRatingUnits");
            this.mMinRatingUnits.Name = "mMinRatingUnits";
            // 
            // Minimum Rating ComboBox
            // 
            this.mMinRatingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMinRatingComboBox.DropDownWidth = 70;
            this.mMinRatingComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mMinRatingComboBox, "mMinRatingComboBox");
            this.mMinRatingComboBox.Name = "mMinRatingComboBox";
            this.mMinRatingComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxSelectedIndexChanged);
            this.mMinRatingComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleComboBoxKeyUp);
            // 
            // Length filter controls and settings
            // 
            resources.ApplyResources(theLengthFilterLayoutPanel, "theLengthFilterLayoutPanel");
            this.mTableLayout.SetColumnSpan(theLengthFilterLayoutPanel, 2);
            theLengthFilterLayoutPanel.Controls.Add(this.mLengthUnitsLabel, 3, 0);
            theLengthFilterLayoutPanel.Controls.Add(this.mLengthToLabel, 1, 0);
            theLengthFilterLayoutPanel.Controls.Add(this.mLengthLowTextBox, 0, 0);
            theLengthFilterLayoutPanel.Controls.Add(this.mLengthHighTextBox, 2, 0);
            theLengthFilterLayoutPanel.Name = "theLengthFilterLayoutPanel";
            // 
            // Length Unit Label
            // 
            resources.ApplyResources(this.mLengthUnitsLabel, "mLengthUnitsLabel");
            this.mLengthUnitsLabel.Name = "mLengthUnitsLabel";
            // 
            // Length To Label
            // 
            resources.ApplyResources(this.mLengthToLabel, "mLengthToLabel");
            this.mLengthToLabel.Name = "mLengthToLabel";
            // 
            // Length Low TextBox
            // 
            resources.ApplyResources(this.mLengthLowTextBox, "mLengthLowTextBox");
            this.mLengthLowTextBox.Name = "mLengthLowTextBox";
            this.mLengthLowTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTextBoxKeyUp);
            this.mLengthLowTextBox.LostFocus += new System.EventHandler(this.HandleTextBoxLostFocus);
            // 
            // Length High TextBox
            // 
            resources.ApplyResources(this.mLengthHighTextBox, "mLengthHighTextBox");
            this.mLengthHighTextBox.Name = "mLengthHighTextBox";
            this.mLengthHighTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTextBoxKeyUp);
            this.mLengthHighTextBox.LostFocus += new System.EventHandler(this.HandleTextBoxLostFocus);
            resources.ApplyResources(this.mActivityLabel, "mActivityLabel");
            this.mActivityLabel.Name = "mActivityLabel";
            resources.ApplyResources(this.mMinRatingLabel, "mMinRatingLabel");
            this.mMinRatingLabel.Name = "mMinRatingLabel";
            // 
            // Created Date Range combo box
            // 
            this.mTableLayout.SetColumnSpan(this.mCreatedDateRangeComboBox, 2);
            this.mCreatedDateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCreatedDateRangeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mCreatedDateRangeComboBox, "mCreatedDateRangeComboBox");
            this.mCreatedDateRangeComboBox.Name = "mCreatedDateRangeComboBox";
            this.mCreatedDateRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxSelectedIndexChanged);
            this.mCreatedDateRangeComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleComboBoxKeyUp);
            resources.ApplyResources(this.mLengthLabel, "mLengthLabel");
            this.mLengthLabel.Name = "mLengthLabel";
            resources.ApplyResources(this.mDurationLabel, "mDurationLabel");
            this.mDurationLabel.Name = "mDurationLabel";
            resources.ApplyResources(this.mDifficultyLabel, "mDifficultyLabel");
            this.mDifficultyLabel.Name = "mDifficultyLabel";
            resources.ApplyResources(this.mCreatedDateRangeLabel, "mCreatedDateRangeLabel");
            this.mCreatedDateRangeLabel.Name = "mCreatedDateRangeLabel";
            resources.ApplyResources(this.mCreatedByLabel, "mCreatedByLabel");
            this.mCreatedByLabel.Name = "mCreatedByLabel";
            resources.ApplyResources(this.mCreatedByTextBox, "mCreatedByTextBox");
            this.mCreatedByTextBox.Name = "mCreatedByTextBox";
            this.mCreatedByTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTextBoxKeyUp);
            this.mCreatedByTextBox.LostFocus += new System.EventHandler(this.HandleTextBoxLostFocus);
            resources.ApplyResources(this.mTableLayout, "mTableLayout");
            this.mTableLayout.Controls.Add(this.mActivityTextBox, 2, 6);
            this.mTableLayout.Controls.Add(this.mCreatedByTextBox, 1, 5);
            this.mTableLayout.Controls.Add(this.mCreatedByLabel, 0, 5);
            this.mTableLayout.Controls.Add(this.mCreatedDateRangeLabel, 0, 4);
            this.mTableLayout.Controls.Add(this.mDifficultyLabel, 0, 3);
            this.mTableLayout.Controls.Add(this.mDurationLabel, 0, 2);
            this.mTableLayout.Controls.Add(this.mLengthLabel, 0, 1);
            this.mTableLayout.Controls.Add(theLengthFilterLayoutPanel, 1, 1);
            this.mTableLayout.Controls.Add(theMinimumRatingLayout, 1, 0);
            this.mTableLayout.Controls.Add(theDifficultyFilterLayout, 1, 3);
            this.mTableLayout.Controls.Add(theDurationFilterLayoutPanel, 1, 2);
            this.mTableLayout.Controls.Add(this.mCreatedDateRangeComboBox, 1, 4);
            this.mTableLayout.Controls.Add(this.mMinRatingLabel, 0, 0);
            this.mTableLayout.Controls.Add(this.mActivityLabel, 0, 6);
            this.mTableLayout.Controls.Add(this.mActivityComboBox, 1, 6);
            this.mTableLayout.Name = "mTableLayout";
            this.mActivityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mActivityComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mActivityComboBox, "mActivityComboBox");
            this.mActivityComboBox.Name = "mActivityComboBox";
            this.mActivityComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxSelectedIndexChanged);
            this.mActivityComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleComboBoxKeyUp);
            resources.ApplyResources(this.mActivityTextBox, "mActivityTextBox");
            this.mActivityTextBox.Name = "mActivityTextBox";
            // 
            // AdventureFindFilterControl_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayout);
            this.Name = "AdventureFindFilterControl_t";
            theDurationFilterLayoutPanel.ResumeLayout(false);
            theDurationFilterLayoutPanel.PerformLayout();
            theDifficultyFilterLayout.ResumeLayout(false);
            theDifficultyFilterLayout.PerformLayout();
            theMinimumRatingLayout.ResumeLayout(false);
            theMinimumRatingLayout.PerformLayout();
            theLengthFilterLayoutPanel.ResumeLayout(false);
            theLengthFilterLayoutPanel.PerformLayout();
            this.mTableLayout.ResumeLayout(false);
            this.mTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Setting SelectedIndex to a new value fires SelectedIndexChanged, so a reset can raise
        /// FilterChanged once for each combo box whose selection actually moves. The
        /// difficulty-high index 4 matches the unknown-value default in set_DifficultyHigh.
        /// </summary>
        public void ResetToDefault()
        {
            this.mMinRatingComboBox.SelectedIndex = 0;
            this.mLengthLowTextBox.ClearValue();
            this.mLengthHighTextBox.ClearValue();
            this.mDurationLowTextBox.ClearValue();
            this.mDurationHighTextBox.ClearValue();
            this.mDifficultyLowComboBox.SelectedIndex = 0;
            this.mDifficultyHighComboBox.SelectedIndex = 4;
            this.mCreatedDateRangeComboBox.SelectedIndex = 0;
            this.mCreatedByTextBox.Text = String.Empty;
            // Tag holds the last text seen by HandleTextBoxKeyUp. Emptying it here means the next
            // typed character counts as a change.
            this.mCreatedByTextBox.Tag = String.Empty;
            mActivityComboBox.SelectedIndex = 0;
            // This is cleared last, so no pending text edit from before the reset survives it.
            this.mPendingTextChange = false;
        }

        /// <summary>
        /// The getter starts a new filter from the current Author text. It then fills each field by
        /// calling a get_ method that writes into a ref local, assigns that local, and disposes it
        /// when its using block ends.
        /// </summary>
        public FindFilter_t Filter
        {
            get
            {
                AdventureFindFilter_t findFilter = new AdventureFindFilter_t(Author);

                TypedValue<UInt32> lengthLow = default(TypedValue<UInt32>);
                this.get_LengthLow(ref lengthLow);
                using (lengthLow)
                {
                    findFilter.LengthLow = lengthLow;
                }

                TypedValue<UInt32> lengthHigh = default(TypedValue<UInt32>);
                this.get_LengthHigh(ref lengthHigh);
                using (lengthHigh)
                {
                    findFilter.LengthHigh = lengthHigh;
                }

                TypedValue<Double> durationLow = default(TypedValue<Double>);
                this.get_DurationLow(ref durationLow);
                using (durationLow)
                {
                    findFilter.DurationLow = durationLow;
                }

                TypedValue<Double> durationHigh = default(TypedValue<Double>);
                this.get_DurationHigh(ref durationHigh);
                using (durationHigh)
                {
                    findFilter.DurationHigh = durationHigh;
                }

                TypedValue<Double> searchOffset = default(TypedValue<Double>);
                this.get_CreatedSearchOffset(ref searchOffset);
                using (searchOffset)
                {
                    findFilter.SearchOffset = searchOffset;
                }

                TypedValue<Int32> minRating = default(TypedValue<Int32>);
                this.get_MinRating(ref minRating);
                using (minRating)
                {
                    findFilter.MinRating = minRating;
                }

                TypedValue<UInt32> difficultyLow = default(TypedValue<UInt32>);
                this.get_DifficultyLow(ref difficultyLow);
                using (difficultyLow)
                {
                    findFilter.DifficultyLow = difficultyLow;
                }

                TypedValue<UInt32> difficultyHigh = default(TypedValue<UInt32>);
                this.get_DifficultyHigh(ref difficultyHigh);
                using (difficultyHigh)
                {
                    findFilter.DifficultyHigh = difficultyHigh;
                }

                AdventureTypeValue_t adventureType = default(AdventureTypeValue_t);
                this.get_AdventureType(ref adventureType);
                using (adventureType)
                {
                    findFilter.AdventureType = adventureType;
                }

                return findFilter;
            }
            // Any value that is not an AdventureFindFilter_t, including null, resets the widgets
            // instead of loading them. Each set_ call receives a newly built wrapper and disposes
            // it itself.
            set
            {
                AdventureFindFilter_t findFilter = value as AdventureFindFilter_t;
                if (null != findFilter)
                {
                    this.set_LengthLow(new TypedValue<UInt32>(findFilter.LengthLow));
                    this.set_LengthHigh(new TypedValue<UInt32>(findFilter.LengthHigh));
                    this.set_DurationLow(new TypedValue<Double>(findFilter.DurationLow));
                    this.set_DurationHigh(new TypedValue<Double>(findFilter.DurationHigh));
                    this.set_CreatedSearchOffset(new TypedValue<Double>(findFilter.SearchOffset));
                    this.set_MinRating(new TypedValue<Int32>(findFilter.MinRating));
                    this.set_DifficultyLow(new TypedValue<UInt32>(findFilter.DifficultyLow));
                    this.set_DifficultyHigh(new TypedValue<UInt32>(findFilter.DifficultyHigh));
                    // The Author setter writes both Text and Tag, so a loaded author is not seen
                    // as a pending edit on the next key-up.
                    this.Author = findFilter.Author;
                    this.set_AdventureType(new AdventureTypeValue_t(findFilter.AdventureType));
                }
                else
                {
                    ResetToDefault();
                }
            }
        }

        /// <summary>
        /// An unknown rating selects the first entry. A known rating is used directly as the list
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_MinRating(TypedValue<Int32> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    // A rating of 3 selects the fourth entry. An index beyond the list makes the
                    // ComboBox throw ArgumentOutOfRangeException, and the finally still disposes
                    // the argument.
                    this.mMinRatingComboBox.SelectedIndex = *aValue.Value();
                }
                else
                {
                    this.mMinRatingComboBox.SelectedIndex = 0;
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_DurationLow(TypedValue<Double> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    // Converts seconds to whole hours by truncating. For example, 5400 s / 60 / 60
                    // = 1.5, which becomes 1, so the box shows 1.
                    short hours = (short)(int)(*aValue.Value() / TimeUnits.SecondsPerMinute / TimeUnits.MinutesPerHour);
                    this.mDurationLowTextBox.Value = (decimal)hours;
                }
                else
                {
                    // An unknown lower bound leaves the box empty rather than showing zero.
                    this.mDurationLowTextBox.ClearValue();
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_DurationHigh(TypedValue<Double> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    // Uses the same truncation as the lower bound, so 9000 s, which is 2.5 hours,
                    // shows as 2.
                    short hours = (short)(int)(*aValue.Value() / TimeUnits.SecondsPerMinute / TimeUnits.MinutesPerHour);
                    this.mDurationHighTextBox.Value = (decimal)hours;
                }
                else
                {
                    this.mDurationHighTextBox.ClearValue();
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_DifficultyLow(TypedValue<UInt32> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    // Difficulty values are 1-based and list indexes are 0-based: 1 selects index
                    // 0 and 5 selects index 4. A value of 0 gives -1, which clears the selection.
                    this.mDifficultyLowComboBox.SelectedIndex = (int)*aValue.Value() - 1;
                }
                else
                {
                    this.mDifficultyLowComboBox.SelectedIndex = 0;
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_DifficultyHigh(TypedValue<UInt32> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    this.mDifficultyHighComboBox.SelectedIndex = (int)*aValue.Value() - 1;
                }
                else
                {
                    // An unknown upper bound selects index 4, the top of the range, matching
                    // ResetToDefault.
                    this.mDifficultyHighComboBox.SelectedIndex = 4;
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void set_CreatedSearchOffset(TypedValue<Double> aValue)
        {
            try
            {
                if (aValue.IsKnown())
                {
                    // Converts seconds to days. For example, 259200 / 60 / 60 / 24 = 3.
                    System.Double days = *aValue.Value() / TimeUnits.SecondsPerMinute / TimeUnits.MinutesPerHour / TimeUnits.HoursPerDay;
                    // Index 0 is kept for an unknown offset. Under 2 days selects 1 (86400 s, one
                    // day, gives 1). Under 8 days selects 2 (3 days gives 2). Anything longer
                    // selects 3 (30 days gives 3).
                    if (days < 2)
                    {
                        this.mCreatedDateRangeComboBox.SelectedIndex = 1;
                    }
                    else if (days < 8)
                    {
                        this.mCreatedDateRangeComboBox.SelectedIndex = 2;
                    }
                    else
                    {
                        this.mCreatedDateRangeComboBox.SelectedIndex = 3;
                    }
                }
                else
                {
                    this.mCreatedDateRangeComboBox.SelectedIndex = 0;
                }
            }
            finally
            {
                if (aValue != null)
                {
                    aValue.Dispose();
                }
            }
        }

        /// <summary>
        /// The getter returns whatever is in the box, including text not yet reported through
        /// FilterChanged.
        /// </summary>
        protected String Author
        {
            get
            {
                return this.mCreatedByTextBox.Text;
            }
            set
            {
                this.mCreatedByTextBox.Text = value;
                this.mCreatedByTextBox.Tag = value;
            }
        }

        /// <summary>
        /// Has no logic of its own; all of its work happens in InitializeDistanceFields.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            this.InitializeDistanceFields();
        }

        /// <summary>
        /// Any FilterChanged events come from the combo selection changes that ResetToDefault
        /// triggers, not from this handler.
        /// </summary>
        private void HandleResetFilterButtonClick(System.Object sender, System.EventArgs e)
        {
            ResetToDefault();
        }

        /// <summary>
        /// The pending flag is cleared because the FilterChanged raised here lets subscribers read
        /// the whole filter, typed text included.
        /// </summary>
        private void HandleComboBoxSelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            this.mPendingTextChange = false;
            System.Windows.Forms.ComboBox activityComboBox = this.mActivityComboBox;
            if (sender == activityComboBox)
            {
                // Choosing the activity list's last entry raises nothing. With 5 items, index 4 is
                // silent and index 2 raises. An empty list gives lastIndex -1, which matches the
                // -1 selection, so nothing is raised.
                System.Int32 lastIndex = activityComboBox.Items.Count - 1;
                if (this.mActivityComboBox.SelectedIndex != lastIndex)
                {
                    this.raise_FilterChanged(this, System.EventArgs.Empty);
                }
            }
            else
            {
                this.raise_FilterChanged(this, System.EventArgs.Empty);
            }
        }

        private void HandleNumericValueChanged(System.Object sender, System.EventArgs e)
        {
            this.mPendingTextChange = true;
        }

        /// <summary>
        /// Only the created-by and activity boxes are compared with their Tag. Any difference,
        /// including a null Tag against empty text, updates Tag and marks the edit pending. The
        /// numeric boxes skip both checks and reach only the Return branch.
        /// </summary>
        private void HandleTextBoxKeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.TextBox createdByTextBox = this.mCreatedByTextBox;
            if (sender == createdByTextBox)
            {
                System.String previousText = (System.String)createdByTextBox.Tag;
                if (System.String.IsNullOrEmpty(previousText) && !System.String.IsNullOrEmpty(this.mCreatedByTextBox.Text) || this.mCreatedByTextBox.Text != previousText)
                {
                    this.mCreatedByTextBox.Tag = this.mCreatedByTextBox.Text;
                    this.mPendingTextChange = true;
                }
            }

            System.Windows.Forms.TextBox activityTextBox = this.mActivityTextBox;
            if (sender == activityTextBox)
            {
                System.String previousText = (System.String)activityTextBox.Tag;
                if (System.String.IsNullOrEmpty(previousText) && !System.String.IsNullOrEmpty(this.mActivityTextBox.Text) || this.mActivityTextBox.Text != previousText)
                {
                    this.mActivityTextBox.Tag = this.mActivityTextBox.Text;
                    this.mPendingTextChange = true;
                }
            }

            // FilterChanged goes out before StartSearch, so subscribers already hold the new
            // filter when the search request arrives.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (this.mPendingTextChange)
                {
                    this.mPendingTextChange = false;
                    this.raise_FilterChanged(this, System.EventArgs.Empty);
                }
                // StartSearch is raised on every Return, even when nothing changed.
                this.raise_StartSearch(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Leaving a text box reports an edit that has not been reported yet. If nothing changed,
        /// or Return already reported it, no event is raised.
        /// </summary>
        private void HandleTextBoxLostFocus(System.Object sender, System.EventArgs e)
        {
            if (this.mPendingTextChange)
            {
                this.mPendingTextChange = false;
                this.raise_FilterChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Combo boxes raise no FilterChanged on Return, because their selection change has already
        /// raised it. Marking the key handled stops further processing of the Return.
        /// </summary>
        private void HandleComboBoxKeyUp(System.Object aSender, System.Windows.Forms.KeyEventArgs aArgs)
        {
            if (aArgs.KeyCode == System.Windows.Forms.Keys.Return)
            {
                aArgs.Handled = true;
                this.raise_StartSearch(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Showing the free-text box only for the last entry pairs with the silent last entry in
        /// HandleComboBoxSelectedIndexChanged. For example, with 4 items, index 3 reveals the box
        /// and any other index hides it.
        /// </summary>
        private void HandleActivitySelectedIndexChanged(System.Object aSender, System.EventArgs aArgs)
        {
            System.Int32 lastIndex = this.mActivityComboBox.Items.Count - 1;
            if (this.mActivityComboBox.SelectedIndex == lastIndex)
            {
                this.mActivityTextBox.Visible = true;
            }
            else
            {
                this.mActivityTextBox.Visible = false;
            }
        }
    }
}
