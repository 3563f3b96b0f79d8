/*
 * Dialog for choosing how a track is filtered. One radio pair picks the entire track or only the
 * selected points. A second group picks time, distance, automatic level or a point count, and
 * checking each choice enables only its own input. Switching the track scope recomputes the upper
 * bound of the point-count box. OK runs HandleOkClicked, and Cancel closes the dialog with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Track filter dialog
    /// </summary>
    /// <seealso cref="bc.BaseAppForm_t" />
    internal partial class TrackFilterDialog_t : BaseAppForm_t
    {
        /// <summary>
        /// Disposed along with the form, but only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private TrackFilterOptions_t mOptions;

        private System.Windows.Forms.RadioButton mSelectedTrackPts;

        private System.Windows.Forms.RadioButton mEntireTrack;

        private System.Windows.Forms.RadioButton mTimeOption;

        private System.Windows.Forms.RadioButton mDistanceOption;

        private System.Windows.Forms.RadioButton mAutoOption;

        private System.Windows.Forms.RadioButton mDouglasFilterOption;

        /// <summary>
        /// Seconds threshold; enabled only while mTimeOption is checked.
        /// </summary>
        private NumericTextBox_t mTime;

        private NumericTextBox_t mDistance;

        private System.Windows.Forms.TrackBar mAutoPointsLevel;

        private NumericTextBox_t mDouglasFilterPoints;

        /// <summary>
        /// Unit text shown in the same row as mDistance.
        /// </summary>
        private System.Windows.Forms.Label mUnitsLabel;

        private System.Windows.Forms.CheckBox mSaveOriginal;

        private System.Windows.Forms.Button mOk;

        private System.Windows.Forms.Button mCancel;

        private System.Windows.Forms.ToolTip mToolTip;

        #region Windows Form Designer stuff

        protected override void Dispose(bool disposing)
        {
            // The finally makes sure the base form is disposed even if disposing the container
            // throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds three rows. The track-scope group and the filter-type group each span both
        /// columns. The last row holds the save-original check box in column 0 and the Cancel/OK
        /// flow in column 1, and texts and sizes come from the resource file. The radio buttons
        /// have CausesValidation off, so clicking one does not validate the focused numeric box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackFilterDialog_t));
            this.mEntireTrack = new System.Windows.Forms.RadioButton();
            this.mSelectedTrackPts = new System.Windows.Forms.RadioButton();
            this.mCancel = new System.Windows.Forms.Button();
            this.mOk = new System.Windows.Forms.Button();
            this.mTimeOption = new System.Windows.Forms.RadioButton();
            this.mDistanceOption = new System.Windows.Forms.RadioButton();
            this.mAutoOption = new System.Windows.Forms.RadioButton();
            this.mDouglasFilterOption = new System.Windows.Forms.RadioButton();
            this.mTime = new bc.NumericTextBox_t();
            this.mDistance = new bc.NumericTextBox_t();
            this.mAutoPointsLevel = new System.Windows.Forms.TrackBar();
            this.mDouglasFilterPoints = new bc.NumericTextBox_t();
            this.mUnitsLabel = new System.Windows.Forms.Label();
            this.mSaveOriginal = new System.Windows.Forms.CheckBox();
            var theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            var theButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            var theTrackSelectionGroupBox = new System.Windows.Forms.GroupBox();
            var theFilterOnLayout = new System.Windows.Forms.TableLayoutPanel();
            var theFilterTypeGroupBox = new System.Windows.Forms.GroupBox();
            var theFilterTypeLayout = new System.Windows.Forms.TableLayoutPanel();
            var theSliderLayout = new System.Windows.Forms.TableLayoutPanel();
            var theFewerLabel = new System.Windows.Forms.Label();
            var theMoreLabel = new System.Windows.Forms.Label();
            var theSecondsLabel = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            theTrackSelectionGroupBox.SuspendLayout();
            theFilterOnLayout.SuspendLayout();
            theButtonLayout.SuspendLayout();
            theFilterTypeGroupBox.SuspendLayout();
            theFilterTypeLayout.SuspendLayout();
            theSliderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAutoPointsLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theTrackSelectionGroupBox, 0, 0);
            theMainLayout.Controls.Add(theButtonLayout, 1, 2);
            theMainLayout.Controls.Add(theFilterTypeGroupBox, 0, 1);
            theMainLayout.Controls.Add(this.mSaveOriginal, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // theTrackSelectionGroupBox
            // 
            resources.ApplyResources(theTrackSelectionGroupBox, "theTrackSelectionGroupBox");
            theMainLayout.SetColumnSpan(theTrackSelectionGroupBox, 2);
            theTrackSelectionGroupBox.Controls.Add(theFilterOnLayout);
            theTrackSelectionGroupBox.Name = "theTrackSelectionGroupBox";
            theTrackSelectionGroupBox.TabStop = false;
            // 
            // theFilterOnLayout
            // 
            resources.ApplyResources(theFilterOnLayout, "theFilterOnLayout");
            theFilterOnLayout.Controls.Add(this.mEntireTrack, 1, 0);
            theFilterOnLayout.Controls.Add(this.mSelectedTrackPts, 3, 0);
            theFilterOnLayout.Name = "theFilterOnLayout";
            // 
            // mEntireTrack
            // 
            resources.ApplyResources(this.mEntireTrack, "mEntireTrack");
            this.mEntireTrack.CausesValidation = false;
            this.mEntireTrack.Name = "mEntireTrack";
            this.mEntireTrack.TabStop = true;
            this.mEntireTrack.UseVisualStyleBackColor = true;
            this.mEntireTrack.CheckedChanged += new System.EventHandler(this.HandleFilterTrackPtsChanged);
            // 
            // mSelectedTrackPts
            // 
            resources.ApplyResources(this.mSelectedTrackPts, "mSelectedTrackPts");
            this.mSelectedTrackPts.CausesValidation = false;
            this.mSelectedTrackPts.Name = "mSelectedTrackPts";
            this.mSelectedTrackPts.TabStop = true;
            this.mSelectedTrackPts.UseVisualStyleBackColor = true;
            this.mSelectedTrackPts.CheckedChanged += new System.EventHandler(this.HandleFilterTrackPtsChanged);
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mCancel);
            theButtonLayout.Controls.Add(this.mOk);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mCancel
            // 
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // mOk
            // 
            resources.ApplyResources(this.mOk, "mOk");
            this.mOk.Name = "mOk";
            this.mOk.UseVisualStyleBackColor = true;
            this.mOk.Click += new System.EventHandler(this.HandleOkClicked);
            // 
            // theFilterTypeGroupBox
            // 
            resources.ApplyResources(theFilterTypeGroupBox, "theFilterTypeGroupBox");
            theMainLayout.SetColumnSpan(theFilterTypeGroupBox, 2);
            theFilterTypeGroupBox.Controls.Add(theFilterTypeLayout);
            theFilterTypeGroupBox.Name = "theFilterTypeGroupBox";
            theFilterTypeGroupBox.TabStop = false;
            // 
            // theFilterTypeLayout
            // 
            resources.ApplyResources(theFilterTypeLayout, "theFilterTypeLayout");
            theFilterTypeLayout.Controls.Add(this.mTimeOption, 1, 0);
            theFilterTypeLayout.Controls.Add(this.mDistanceOption, 1, 1);
            theFilterTypeLayout.Controls.Add(this.mAutoOption, 1, 2);
            theFilterTypeLayout.Controls.Add(this.mDouglasFilterOption, 1, 3);
            theFilterTypeLayout.Controls.Add(this.mTime, 2, 0);
            theFilterTypeLayout.Controls.Add(this.mDistance, 2, 1);
            theFilterTypeLayout.Controls.Add(theSliderLayout, 2, 2);
            theFilterTypeLayout.Controls.Add(this.mDouglasFilterPoints, 2, 3);
            theFilterTypeLayout.Controls.Add(theSecondsLabel, 3, 0);
            theFilterTypeLayout.Controls.Add(this.mUnitsLabel, 3, 1);
            theFilterTypeLayout.Name = "theFilterTypeLayout";
            // 
            // mTimeOption
            // 
            resources.ApplyResources(this.mTimeOption, "mTimeOption");
            this.mTimeOption.CausesValidation = false;
            this.mTimeOption.Name = "mTimeOption";
            this.mTimeOption.TabStop = true;
            this.mTimeOption.UseVisualStyleBackColor = true;
            this.mTimeOption.CheckedChanged += new System.EventHandler(this.HandleTimeCheckedChanged);
            // 
            // mDistanceOption
            // 
            resources.ApplyResources(this.mDistanceOption, "mDistanceOption");
            this.mDistanceOption.CausesValidation = false;
            this.mDistanceOption.Name = "mDistanceOption";
            this.mDistanceOption.TabStop = true;
            this.mDistanceOption.UseVisualStyleBackColor = true;
            this.mDistanceOption.CheckedChanged += new System.EventHandler(this.HandleDistanceCheckedChanged);
            // 
            // mAutoOption
            // 
            resources.ApplyResources(this.mAutoOption, "mAutoOption");
            this.mAutoOption.CausesValidation = false;
            this.mAutoOption.Name = "mAutoOption";
            this.mAutoOption.TabStop = true;
            this.mAutoOption.UseVisualStyleBackColor = true;
            this.mAutoOption.CheckedChanged += new System.EventHandler(this.HandleAutomaticCheckChanged);
            // 
            // mDouglasFilterOption
            // 
            resources.ApplyResources(this.mDouglasFilterOption, "mDouglasFilterOption");
            this.mDouglasFilterOption.CausesValidation = false;
            this.mDouglasFilterOption.Name = "mDouglasFilterOption";
            this.mDouglasFilterOption.TabStop = true;
            this.mDouglasFilterOption.UseVisualStyleBackColor = true;
            this.mDouglasFilterOption.CheckedChanged += new System.EventHandler(this.HandleMaxPointsCheckChanged);
            // 
            // mTime
            // 
            resources.ApplyResources(this.mTime, "mTime");
            this.mTime.Name = "mTime";
            // 
            // mDistance
            // 
            resources.ApplyResources(this.mDistance, "mDistance");
            this.mDistance.Name = "mDistance";
            // 
            // theSliderLayout
            // 
            resources.ApplyResources(theSliderLayout, "theSliderLayout");
            theFilterTypeLayout.SetColumnSpan(theSliderLayout, 2);
            theSliderLayout.Controls.Add(theFewerLabel, 0, 0);
            theSliderLayout.Controls.Add(theMoreLabel, 2, 0);
            theSliderLayout.Controls.Add(this.mAutoPointsLevel, 1, 0);
            theSliderLayout.Name = "theSliderLayout";
            // 
            // theFewerLabel
            // 
            resources.ApplyResources(theFewerLabel, "theFewerLabel");
            theFewerLabel.Name = "theFewerLabel";
            // 
            // theMoreLabel
            // 
            resources.ApplyResources(theMoreLabel, "theMoreLabel");
            theMoreLabel.Name = "theMoreLabel";
            // 
            // mAutoPointsLevel
            // 
            resources.ApplyResources(this.mAutoPointsLevel, "mAutoPointsLevel");
            this.mAutoPointsLevel.Name = "mAutoPointsLevel";
            this.mAutoPointsLevel.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // mDouglasFilterPoints
            // 
            resources.ApplyResources(this.mDouglasFilterPoints, "mDouglasFilterPoints");
            this.mDouglasFilterPoints.Name = "mDouglasFilterPoints";
            // 
            // theSecondsLabel
            // 
            resources.ApplyResources(theSecondsLabel, "theSecondsLabel");
            theSecondsLabel.Name = "theSecondsLabel";
            // 
            // mUnitsLabel
            // 
            resources.ApplyResources(this.mUnitsLabel, "mUnitsLabel");
            this.mUnitsLabel.Name = "mUnitsLabel";
            // 
            // mSaveOriginal
            // 
            resources.ApplyResources(this.mSaveOriginal, "mSaveOriginal");
            this.mSaveOriginal.Name = "mSaveOriginal";
            this.mSaveOriginal.UseVisualStyleBackColor = true;

            // 
            // TrackFilterDialog_t
            // 
            this.AcceptButton = this.mOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(theMainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TrackFilterDialog_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theTrackSelectionGroupBox.ResumeLayout(false);
            theTrackSelectionGroupBox.PerformLayout();
            theFilterOnLayout.ResumeLayout(false);
            theFilterOnLayout.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theFilterTypeGroupBox.ResumeLayout(false);
            theFilterTypeGroupBox.PerformLayout();
            theFilterTypeLayout.ResumeLayout(false);
            theFilterTypeLayout.PerformLayout();
            theSliderLayout.ResumeLayout(false);
            theSliderLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAutoPointsLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Handles the time checked changed.
        /// </summary>
        private void HandleTimeCheckedChanged(object sender, EventArgs e)
        {
            // This runs on both checking and unchecking, so the box always follows the radio
            // state.
            this.mTime.Enabled = this.mTimeOption.Checked;
        }

        /// <summary>
        /// Handles the distance checked changed.
        /// </summary>
        private void HandleDistanceCheckedChanged(object sender, EventArgs e)
        {
            this.mDistance.Enabled = this.mDistanceOption.Checked;
        }

        /// <summary>
        /// Handles the automatic check changed.
        /// </summary>
        private void HandleAutomaticCheckChanged(object sender, EventArgs e)
        {
            // The slider is usable only while the automatic option is checked.
            this.mAutoPointsLevel.Enabled = this.mAutoOption.Checked;
        }

        /// <summary>
        /// Handles the maximum points check changed.
        /// </summary>
        private void HandleMaxPointsCheckChanged(object sender, EventArgs e)
        {
            this.mDouglasFilterPoints.Enabled = this.mDouglasFilterOption.Checked;
        }

        /// <summary>
        /// Handles the filter track PTS changed.
        /// </summary>
        private void HandleFilterTrackPtsChanged(object sender, EventArgs e)
        {
            // Both scope radios raise this, once for the radio being unchecked and once for the
            // radio being checked. Each call reads the current state, so the final maximum is the
            // same either way.
            decimal lMaximum = DouglasFilterMax();
            this.mDouglasFilterPoints.Maximum = lMaximum;
        }

        /// <summary>
        /// Douglases the filter maximum.
        /// </summary>
        /// <returns></returns>
        private int DouglasFilterMax()
        {

            if (this.mEntireTrack.Checked == true)
            {
                // Entire track: a fixed upper bound of 10000 points.
                return 10000;
            }

            // Selected points only: the bound comes from SelectionDifference.
            return SelectionDifference();
        }
        #endregion
    }
}
