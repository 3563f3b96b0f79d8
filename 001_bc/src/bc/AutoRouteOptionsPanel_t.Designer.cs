#pragma warning disable 1591

namespace bc
{
    partial class AutoRouteOptionsPanel_t
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        Unregister();
                        components.Dispose();
                    }
                    if (mDrivingSpeedsForm != null)
                    {
                        mDrivingSpeedsForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        mDrivingSpeedsForm.Close();
                        if (mDrivingSpeedsForm != null) { mDrivingSpeedsForm.Dispose(); }
                        mDrivingSpeedsForm = null; 
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRouteOptionsPanel_t));
            System.Windows.Forms.TableLayoutPanel mVehicleLayout;
            System.Windows.Forms.Label mVehicleLabel;
            this.mVehicle = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label mDrivingSpeedLabel;
            System.Windows.Forms.TableLayoutPanel mFeatureAvoidanceLayout;
            this.mTollRoads = new System.Windows.Forms.CheckBox();
            this.mCarpoolLanes = new System.Windows.Forms.CheckBox();
            this.mUturns = new System.Windows.Forms.CheckBox();
            this.mFerries = new System.Windows.Forms.CheckBox();
            this.mTimeClosures = new System.Windows.Forms.CheckBox();
            this.mClimbingPaths = new System.Windows.Forms.CheckBox();
            this.mCableCars = new System.Windows.Forms.CheckBox();
            this.mRoundAbouts = new System.Windows.Forms.CheckBox();
            this.mNarrowRoads = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.TableLayoutPanel mRoadTypeAvoidancesLayout;
            this.mInterstates = new System.Windows.Forms.CheckBox();
            this.mMajorHighways = new System.Windows.Forms.CheckBox();
            this.mStateHighways = new System.Windows.Forms.CheckBox();
            this.mResidentialRoads = new System.Windows.Forms.CheckBox();
            this.mUnpavedRoads = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.TableLayoutPanel mTruckRvTable;
            System.Windows.Forms.Label mLengthLabel;
            System.Windows.Forms.Label mHeightLabel;
            System.Windows.Forms.Label mWeightLabel;
            this.mWeigthPerAxleLabel = new System.Windows.Forms.Label();
            this.mTruckRvHeight = new System.Windows.Forms.TextBox();
            this.mTruckRvWeight = new System.Windows.Forms.TextBox();
            this.mTruckRvWeightPerAxle = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label mWidthLabel;
            this.mTruckRvLength = new System.Windows.Forms.TextBox();
            this.mTruckRvWidth = new System.Windows.Forms.TextBox();
            this.mNumberOfTrailersLabel = new System.Windows.Forms.Label();
            this.mTruckRvNumberOfTrailers = new System.Windows.Forms.TextBox();
            this.mHazmatLabel = new System.Windows.Forms.Label();
            this.mTruckRvHazmat = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.TableLayoutPanel mAreaAvoidancesTableLayout;
            this.mShowAvoidancesOnMapCheckBox = new System.Windows.Forms.CheckBox();
            this.mShowAvoidancesToolStripCheckbox = new System.Windows.Forms.CheckBox();
            this.mTruckAndRvOptionsGroup = new System.Windows.Forms.GroupBox();
            this.mTable = new System.Windows.Forms.TableLayoutPanel();
            this.mVehicleGroup = new System.Windows.Forms.GroupBox();
            this.mCalculationGroup = new System.Windows.Forms.GroupBox();
            this.mShorterDistance = new System.Windows.Forms.RadioButton();
            this.mCurvyRoads = new System.Windows.Forms.RadioButton();
            this.mFasterTime = new System.Windows.Forms.RadioButton();
            this.mRoadTypeAvoidancesGroup = new System.Windows.Forms.GroupBox();
            this.mFeatureAvoidancesGroup = new System.Windows.Forms.GroupBox();
            this.mDrivingSpeedGroup = new System.Windows.Forms.GroupBox();
            this.mDrivingSpeedButton = new System.Windows.Forms.Button();
            this.mElevationGroup = new System.Windows.Forms.GroupBox();
            this.mMinimizeAscent = new System.Windows.Forms.RadioButton();
            this.mStandardElevation = new System.Windows.Forms.RadioButton();
            this.mAreaAvoidancesGroupBox = new System.Windows.Forms.GroupBox();
            mVehicleLayout = new System.Windows.Forms.TableLayoutPanel();
            mVehicleLabel = new System.Windows.Forms.Label();
            mDrivingSpeedLabel = new System.Windows.Forms.Label();
            mFeatureAvoidanceLayout = new System.Windows.Forms.TableLayoutPanel();
            mRoadTypeAvoidancesLayout = new System.Windows.Forms.TableLayoutPanel();
            mTruckRvTable = new System.Windows.Forms.TableLayoutPanel();
            mLengthLabel = new System.Windows.Forms.Label();
            mHeightLabel = new System.Windows.Forms.Label();
            mWeightLabel = new System.Windows.Forms.Label();
            mWidthLabel = new System.Windows.Forms.Label();
            mAreaAvoidancesTableLayout = new System.Windows.Forms.TableLayoutPanel();
            mVehicleLayout.SuspendLayout();
            mFeatureAvoidanceLayout.SuspendLayout();
            mRoadTypeAvoidancesLayout.SuspendLayout();
            mTruckRvTable.SuspendLayout();
            mAreaAvoidancesTableLayout.SuspendLayout();
            this.mTruckAndRvOptionsGroup.SuspendLayout();
            this.mTable.SuspendLayout();
            this.mVehicleGroup.SuspendLayout();
            this.mCalculationGroup.SuspendLayout();
            this.mRoadTypeAvoidancesGroup.SuspendLayout();
            this.mFeatureAvoidancesGroup.SuspendLayout();
            this.mDrivingSpeedGroup.SuspendLayout();
            this.mElevationGroup.SuspendLayout();
            this.mAreaAvoidancesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // theVehicleLayout
            // 
            resources.ApplyResources(mVehicleLayout, "theVehicleLayout");
            mVehicleLayout.Controls.Add(mVehicleLabel, 0, 0);
            mVehicleLayout.Controls.Add(this.mVehicle, 1, 0);
            mVehicleLayout.Name = "theVehicleLayout";
            // 
            // theVehicleLabel
            // 
            resources.ApplyResources(mVehicleLabel, "theVehicleLabel");
            mVehicleLabel.Name = "theVehicleLabel";
            // 
            // mVehicle
            // 
            resources.ApplyResources(this.mVehicle, "mVehicle");
            this.mVehicle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mVehicle.FormattingEnabled = true;
            this.mVehicle.Name = "mVehicle";
            // 
            // theDrivingSpeedLabel
            // 
            resources.ApplyResources(mDrivingSpeedLabel, "theDrivingSpeedLabel");
            mDrivingSpeedLabel.Name = "theDrivingSpeedLabel";
            // 
            // mFeatureAvoidanceLayout
            // 
            resources.ApplyResources(mFeatureAvoidanceLayout, "mFeatureAvoidanceLayout");
            mFeatureAvoidanceLayout.Controls.Add(this.mTollRoads, 0, 0);
            mFeatureAvoidanceLayout.Controls.Add(this.mCarpoolLanes, 1, 0);
            mFeatureAvoidanceLayout.Controls.Add(this.mUturns, 0, 2);
            mFeatureAvoidanceLayout.Controls.Add(this.mFerries, 0, 1);
            mFeatureAvoidanceLayout.Controls.Add(this.mTimeClosures, 1, 1);
            mFeatureAvoidanceLayout.Controls.Add(this.mClimbingPaths, 1, 2);
            mFeatureAvoidanceLayout.Controls.Add(this.mCableCars, 0, 3);
            mFeatureAvoidanceLayout.Controls.Add(this.mRoundAbouts, 1, 3);
            mFeatureAvoidanceLayout.Controls.Add(this.mNarrowRoads, 0, 4);
            mFeatureAvoidanceLayout.Name = "mFeatureAvoidanceLayout";
            // 
            // mTollRoads
            // 
            resources.ApplyResources(this.mTollRoads, "mTollRoads");
            this.mTollRoads.Name = "mTollRoads";
            this.mTollRoads.UseVisualStyleBackColor = true;
            // 
            // mCarpoolLanes
            // 
            resources.ApplyResources(this.mCarpoolLanes, "mCarpoolLanes");
            this.mCarpoolLanes.Name = "mCarpoolLanes";
            this.mCarpoolLanes.UseVisualStyleBackColor = true;
            // 
            // mUturns
            // 
            resources.ApplyResources(this.mUturns, "mUturns");
            this.mUturns.Name = "mUturns";
            this.mUturns.UseVisualStyleBackColor = true;
            // 
            // mFerries
            // 
            resources.ApplyResources(this.mFerries, "mFerries");
            this.mFerries.Name = "mFerries";
            this.mFerries.UseVisualStyleBackColor = true;
            // 
            // mTimeClosures
            // 
            resources.ApplyResources(this.mTimeClosures, "mTimeClosures");
            this.mTimeClosures.Name = "mTimeClosures";
            this.mTimeClosures.UseVisualStyleBackColor = true;
            // 
            // mClimbingPaths
            // 
            resources.ApplyResources(this.mClimbingPaths, "mClimbingPaths");
            this.mClimbingPaths.Name = "mClimbingPaths";
            this.mClimbingPaths.UseVisualStyleBackColor = true;
            // 
            // mCableCars
            // 
            resources.ApplyResources(this.mCableCars, "mCableCars");
            this.mCableCars.Name = "mCableCars";
            this.mCableCars.UseVisualStyleBackColor = true;
            // 
            // mRoundAbouts
            // 
            resources.ApplyResources(this.mRoundAbouts, "mRoundAbouts");
            this.mRoundAbouts.Name = "mRoundAbouts";
            this.mRoundAbouts.UseVisualStyleBackColor = true;
            // 
            // mNarrowRoads
            // 
            resources.ApplyResources(this.mNarrowRoads, "mNarrowRoads");
            this.mNarrowRoads.Name = "mNarrowRoads";
            this.mNarrowRoads.UseVisualStyleBackColor = true;
            // 
            // theRoadTypeAvoidancesLayout
            // 
            resources.ApplyResources(mRoadTypeAvoidancesLayout, "theRoadTypeAvoidancesLayout");
            mRoadTypeAvoidancesLayout.Controls.Add(this.mInterstates, 0, 0);
            mRoadTypeAvoidancesLayout.Controls.Add(this.mMajorHighways, 1, 0);
            mRoadTypeAvoidancesLayout.Controls.Add(this.mStateHighways, 0, 1);
            mRoadTypeAvoidancesLayout.Controls.Add(this.mResidentialRoads, 1, 1);
            mRoadTypeAvoidancesLayout.Controls.Add(this.mUnpavedRoads, 0, 2);
            mRoadTypeAvoidancesLayout.Name = "theRoadTypeAvoidancesLayout";
            // 
            // mInterstates
            // 
            resources.ApplyResources(this.mInterstates, "mInterstates");
            this.mInterstates.Name = "mInterstates";
            this.mInterstates.UseVisualStyleBackColor = true;
            // 
            // mMajorHighways
            // 
            resources.ApplyResources(this.mMajorHighways, "mMajorHighways");
            this.mMajorHighways.Name = "mMajorHighways";
            this.mMajorHighways.UseVisualStyleBackColor = true;
            // 
            // mStateHighways
            // 
            resources.ApplyResources(this.mStateHighways, "mStateHighways");
            this.mStateHighways.Name = "mStateHighways";
            this.mStateHighways.UseVisualStyleBackColor = true;
            // 
            // mResidentialRoads
            // 
            resources.ApplyResources(this.mResidentialRoads, "mResidentialRoads");
            this.mResidentialRoads.Name = "mResidentialRoads";
            this.mResidentialRoads.UseVisualStyleBackColor = true;
            // 
            // mUnpavedRoads
            // 
            resources.ApplyResources(this.mUnpavedRoads, "mUnpavedRoads");
            this.mUnpavedRoads.Name = "mUnpavedRoads";
            this.mUnpavedRoads.UseVisualStyleBackColor = true;
            // 
            // theTruckRvTable
            // 
            resources.ApplyResources(mTruckRvTable, "theTruckRvTable");
            mTruckRvTable.Controls.Add(mLengthLabel, 2, 0);
            mTruckRvTable.Controls.Add(mHeightLabel, 0, 0);
            mTruckRvTable.Controls.Add(mWeightLabel, 0, 1);
            mTruckRvTable.Controls.Add(this.mWeigthPerAxleLabel, 0, 2);
            mTruckRvTable.Controls.Add(this.mTruckRvHeight, 1, 0);
            mTruckRvTable.Controls.Add(this.mTruckRvWeight, 1, 1);
            mTruckRvTable.Controls.Add(this.mTruckRvWeightPerAxle, 1, 2);
            mTruckRvTable.Controls.Add(mWidthLabel, 2, 1);
            mTruckRvTable.Controls.Add(this.mTruckRvLength, 3, 0);
            mTruckRvTable.Controls.Add(this.mTruckRvWidth, 3, 1);
            mTruckRvTable.Controls.Add(this.mNumberOfTrailersLabel, 2, 2);
            mTruckRvTable.Controls.Add(this.mTruckRvNumberOfTrailers, 3, 2);
            mTruckRvTable.Controls.Add(this.mHazmatLabel, 0, 3);
            mTruckRvTable.Controls.Add(this.mTruckRvHazmat, 1, 3);
            mTruckRvTable.Name = "theTruckRvTable";
            // 
            // theLengthLabel
            // 
            resources.ApplyResources(mLengthLabel, "theLengthLabel");
            mLengthLabel.Name = "theLengthLabel";
            // 
            // theHeightLabel
            // 
            resources.ApplyResources(mHeightLabel, "theHeightLabel");
            mHeightLabel.Name = "theHeightLabel";
            // 
            // theWeightLabel
            // 
            resources.ApplyResources(mWeightLabel, "theWeightLabel");
            mWeightLabel.Name = "theWeightLabel";
            // 
            // mWeigthPerAxleLabel
            // 
            resources.ApplyResources(this.mWeigthPerAxleLabel, "mWeigthPerAxleLabel");
            this.mWeigthPerAxleLabel.Name = "mWeigthPerAxleLabel";
            // 
            // mTruckRvHeight
            // 
            resources.ApplyResources(this.mTruckRvHeight, "mTruckRvHeight");
            this.mTruckRvHeight.Name = "mTruckRvHeight";
            // 
            // mTruckRvWeight
            // 
            resources.ApplyResources(this.mTruckRvWeight, "mTruckRvWeight");
            this.mTruckRvWeight.Name = "mTruckRvWeight";
            // 
            // mTruckRvWeightPerAxle
            // 
            resources.ApplyResources(this.mTruckRvWeightPerAxle, "mTruckRvWeightPerAxle");
            this.mTruckRvWeightPerAxle.Name = "mTruckRvWeightPerAxle";
            // 
            // theWidthLabel
            // 
            resources.ApplyResources(mWidthLabel, "theWidthLabel");
            mWidthLabel.Name = "theWidthLabel";
            // 
            // mTruckRvLength
            // 
            resources.ApplyResources(this.mTruckRvLength, "mTruckRvLength");
            this.mTruckRvLength.Name = "mTruckRvLength";
            // 
            // mTruckRvWidth
            // 
            resources.ApplyResources(this.mTruckRvWidth, "mTruckRvWidth");
            this.mTruckRvWidth.Name = "mTruckRvWidth";
            // 
            // mNumberOfTrailersLabel
            // 
            resources.ApplyResources(this.mNumberOfTrailersLabel, "mNumberOfTrailersLabel");
            this.mNumberOfTrailersLabel.Name = "mNumberOfTrailersLabel";
            // 
            // mTruckRvNumberOfTrailers
            // 
            resources.ApplyResources(this.mTruckRvNumberOfTrailers, "mTruckRvNumberOfTrailers");
            this.mTruckRvNumberOfTrailers.Name = "mTruckRvNumberOfTrailers";
            // 
            // mHazmatLabel
            // 
            resources.ApplyResources(this.mHazmatLabel, "mHazmatLabel");
            this.mHazmatLabel.Name = "mHazmatLabel";
            // 
            // mTruckRvHazmat
            // 
            resources.ApplyResources(this.mTruckRvHazmat, "mTruckRvHazmat");
            mTruckRvTable.SetColumnSpan(this.mTruckRvHazmat, 2);
            this.mTruckRvHazmat.FormattingEnabled = true;
            this.mTruckRvHazmat.Name = "mTruckRvHazmat";
            // 
            // theAreaAvoidancesTableLayout
            // 
            resources.ApplyResources(mAreaAvoidancesTableLayout, "theAreaAvoidancesTableLayout");
            mAreaAvoidancesTableLayout.Controls.Add(this.mShowAvoidancesOnMapCheckBox, 0, 1);
            mAreaAvoidancesTableLayout.Controls.Add(this.mShowAvoidancesToolStripCheckbox, 0, 0);
            mAreaAvoidancesTableLayout.Name = "theAreaAvoidancesTableLayout";
            // 
            // mShowAvoidancesToolStripCheckbox
            // 
            resources.ApplyResources(this.mShowAvoidancesToolStripCheckbox, "mShowAvoidancesToolStripCheckbox");
            this.mShowAvoidancesToolStripCheckbox.Name = "mShowAvoidancesToolStripCheckbox";
            this.mShowAvoidancesToolStripCheckbox.UseVisualStyleBackColor = true;
            // 
            // mShowAvoidancesOnMapCheckBox
            // 
            resources.ApplyResources(this.mShowAvoidancesOnMapCheckBox, "mShowAvoidancesOnMapCheckBox");
            this.mShowAvoidancesOnMapCheckBox.Name = "mShowAvoidancesOnMapCheckBox";
            this.mShowAvoidancesOnMapCheckBox.UseVisualStyleBackColor = true;
            // 
            // mTruckAndRvOptionsGroup
            // 
            resources.ApplyResources(this.mTruckAndRvOptionsGroup, "mTruckAndRvOptionsGroup");
            this.mTruckAndRvOptionsGroup.Controls.Add(mTruckRvTable);
            this.mTruckAndRvOptionsGroup.Name = "mTruckAndRvOptionsGroup";
            this.mTruckAndRvOptionsGroup.TabStop = false;
            // 
            // mTable
            // 
            resources.ApplyResources(this.mTable, "mTable");
            this.mTable.Controls.Add(this.mVehicleGroup, 0, 0);
            this.mTable.Controls.Add(this.mCalculationGroup, 0, 1);
            this.mTable.Controls.Add(this.mRoadTypeAvoidancesGroup, 0, 3);
            this.mTable.Controls.Add(this.mFeatureAvoidancesGroup, 0, 4);
            this.mTable.Controls.Add(this.mDrivingSpeedGroup, 0, 6);
            this.mTable.Controls.Add(this.mElevationGroup, 0, 2);
            this.mTable.Controls.Add(this.mTruckAndRvOptionsGroup, 0, 7);
            this.mTable.Controls.Add(this.mAreaAvoidancesGroupBox, 0, 5);
            this.mTable.Name = "mTable";
            this.mTable.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
            // 
            // mVehicleGroup
            // 
            resources.ApplyResources(this.mVehicleGroup, "mVehicleGroup");
            this.mVehicleGroup.Controls.Add(mVehicleLayout);
            this.mVehicleGroup.Name = "mVehicleGroup";
            this.mVehicleGroup.TabStop = false;
            // 
            // mCalculationGroup
            // 
            resources.ApplyResources(this.mCalculationGroup, "mCalculationGroup");
            this.mCalculationGroup.Controls.Add(this.mShorterDistance);
            this.mCalculationGroup.Controls.Add(this.mCurvyRoads);
            this.mCalculationGroup.Controls.Add(this.mFasterTime);
            this.mCalculationGroup.Name = "mCalculationGroup";
            this.mCalculationGroup.TabStop = false;
            // 
            // mShorterDistance
            // 
            resources.ApplyResources(this.mShorterDistance, "mShorterDistance");
            this.mShorterDistance.Name = "mShorterDistance";
            this.mShorterDistance.UseVisualStyleBackColor = true;
            // 
            // mCurvyRoads
            // 
            resources.ApplyResources(this.mCurvyRoads, "mCurvyRoads");
            this.mCurvyRoads.Name = "mCurvyRoads";
            this.mCurvyRoads.UseVisualStyleBackColor = true;
            // 
            // mFasterTime
            // 
            resources.ApplyResources(this.mFasterTime, "mFasterTime");
            this.mFasterTime.Checked = true;
            this.mFasterTime.Name = "mFasterTime";
            this.mFasterTime.TabStop = true;
            this.mFasterTime.UseVisualStyleBackColor = true;
            // 
            // mRoadTypeAvoidancesGroup
            // 
            resources.ApplyResources(this.mRoadTypeAvoidancesGroup, "mRoadTypeAvoidancesGroup");
            this.mRoadTypeAvoidancesGroup.Controls.Add(mRoadTypeAvoidancesLayout);
            this.mRoadTypeAvoidancesGroup.Name = "mRoadTypeAvoidancesGroup";
            this.mRoadTypeAvoidancesGroup.TabStop = false;
            // 
            // mFeatureAvoidancesGroup
            // 
            resources.ApplyResources(this.mFeatureAvoidancesGroup, "mFeatureAvoidancesGroup");
            this.mFeatureAvoidancesGroup.Controls.Add(mFeatureAvoidanceLayout);
            this.mFeatureAvoidancesGroup.Name = "mFeatureAvoidancesGroup";
            this.mFeatureAvoidancesGroup.TabStop = false;
            // 
            // mDrivingSpeedGroup
            // 
            resources.ApplyResources(this.mDrivingSpeedGroup, "mDrivingSpeedGroup");
            this.mDrivingSpeedGroup.Controls.Add(mDrivingSpeedLabel);
            this.mDrivingSpeedGroup.Controls.Add(this.mDrivingSpeedButton);
            this.mDrivingSpeedGroup.Name = "mDrivingSpeedGroup";
            this.mDrivingSpeedGroup.TabStop = false;
            // 
            // mDrivingSpeedButton
            // 
            resources.ApplyResources(this.mDrivingSpeedButton, "mDrivingSpeedButton");
            this.mDrivingSpeedButton.Name = "mDrivingSpeedButton";
            this.mDrivingSpeedButton.UseVisualStyleBackColor = true;
            this.mDrivingSpeedButton.Click += new System.EventHandler(this.HandleDrivingSpeedClick);
            // 
            // mElevationGroup
            // 
            resources.ApplyResources(this.mElevationGroup, "mElevationGroup");
            this.mElevationGroup.Controls.Add(this.mMinimizeAscent);
            this.mElevationGroup.Controls.Add(this.mStandardElevation);
            this.mElevationGroup.Name = "mElevationGroup";
            this.mElevationGroup.TabStop = false;
            // 
            // mMinimizeAscent
            // 
            resources.ApplyResources(this.mMinimizeAscent, "mMinimizeAscent");
            this.mMinimizeAscent.Name = "mMinimizeAscent";
            this.mMinimizeAscent.TabStop = true;
            this.mMinimizeAscent.UseVisualStyleBackColor = true;
            // 
            // mStandardElevation
            // 
            resources.ApplyResources(this.mStandardElevation, "mStandardElevation");
            this.mStandardElevation.Checked = true;
            this.mStandardElevation.Name = "mStandardElevation";
            this.mStandardElevation.TabStop = true;
            this.mStandardElevation.UseVisualStyleBackColor = true;
            // 
            // mAreaAvoidancesGroupBox
            // 
            resources.ApplyResources(this.mAreaAvoidancesGroupBox, "mAreaAvoidancesGroupBox");
            this.mAreaAvoidancesGroupBox.Controls.Add(mAreaAvoidancesTableLayout);
            this.mAreaAvoidancesGroupBox.Name = "mAreaAvoidancesGroupBox";
            this.mAreaAvoidancesGroupBox.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTable);
            this.Name = "AutoRouteOptionsPanel_t";
            mVehicleLayout.ResumeLayout(false);
            mVehicleLayout.PerformLayout();
            mFeatureAvoidanceLayout.ResumeLayout(false);
            mFeatureAvoidanceLayout.PerformLayout();
            mRoadTypeAvoidancesLayout.ResumeLayout(false);
            mRoadTypeAvoidancesLayout.PerformLayout();
            mTruckRvTable.ResumeLayout(false);
            mTruckRvTable.PerformLayout();
            mAreaAvoidancesTableLayout.ResumeLayout(false);
            mAreaAvoidancesTableLayout.PerformLayout();
            this.mTruckAndRvOptionsGroup.ResumeLayout(false);
            this.mTruckAndRvOptionsGroup.PerformLayout();
            this.mTable.ResumeLayout(false);
            this.mTable.PerformLayout();
            this.mVehicleGroup.ResumeLayout(false);
            this.mVehicleGroup.PerformLayout();
            this.mCalculationGroup.ResumeLayout(false);
            this.mCalculationGroup.PerformLayout();
            this.mRoadTypeAvoidancesGroup.ResumeLayout(false);
            this.mRoadTypeAvoidancesGroup.PerformLayout();
            this.mFeatureAvoidancesGroup.ResumeLayout(false);
            this.mFeatureAvoidancesGroup.PerformLayout();
            this.mDrivingSpeedGroup.ResumeLayout(false);
            this.mDrivingSpeedGroup.PerformLayout();
            this.mElevationGroup.ResumeLayout(false);
            this.mElevationGroup.PerformLayout();
            this.mAreaAvoidancesGroupBox.ResumeLayout(false);
            this.mAreaAvoidancesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.GroupBox mVehicleGroup;
        private System.Windows.Forms.ComboBox mVehicle;
        private System.Windows.Forms.GroupBox mCalculationGroup;
        private System.Windows.Forms.RadioButton mFasterTime;
        private System.Windows.Forms.RadioButton mShorterDistance;
        private System.Windows.Forms.RadioButton mCurvyRoads;
        private System.Windows.Forms.GroupBox mElevationGroup;
        private System.Windows.Forms.RadioButton mStandardElevation;
        private System.Windows.Forms.RadioButton mMinimizeAscent;
        private System.Windows.Forms.GroupBox mRoadTypeAvoidancesGroup;
        private System.Windows.Forms.CheckBox mInterstates;
        private System.Windows.Forms.CheckBox mMajorHighways;
        private System.Windows.Forms.CheckBox mStateHighways;
        private System.Windows.Forms.CheckBox mResidentialRoads;
        private System.Windows.Forms.CheckBox mUnpavedRoads;
        private System.Windows.Forms.GroupBox mDrivingSpeedGroup;
        private System.Windows.Forms.Button mDrivingSpeedButton;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.TableLayoutPanel mTable;
        private System.Windows.Forms.GroupBox mFeatureAvoidancesGroup;
        private System.Windows.Forms.CheckBox mTollRoads;
        private System.Windows.Forms.CheckBox mTimeClosures;
        private System.Windows.Forms.CheckBox mFerries;
        private System.Windows.Forms.CheckBox mCarpoolLanes;
        private System.Windows.Forms.CheckBox mUturns;
        private System.Windows.Forms.CheckBox mClimbingPaths;
        private System.Windows.Forms.CheckBox mCableCars;
        private System.Windows.Forms.CheckBox mRoundAbouts;
        private System.Windows.Forms.CheckBox mNarrowRoads;
        private System.Windows.Forms.GroupBox mAreaAvoidancesGroupBox;
        private System.Windows.Forms.CheckBox mShowAvoidancesToolStripCheckbox;
        private System.Windows.Forms.CheckBox mShowAvoidancesOnMapCheckBox;
        private System.Windows.Forms.GroupBox mTruckAndRvOptionsGroup;
        private System.Windows.Forms.TextBox mTruckRvHeight;
        private System.Windows.Forms.TextBox mTruckRvWeight;
        private System.Windows.Forms.TextBox mTruckRvWeightPerAxle;
        private System.Windows.Forms.TextBox mTruckRvNumberOfTrailers;
        private System.Windows.Forms.TextBox mTruckRvLength;
        private System.Windows.Forms.TextBox mTruckRvWidth;
        private System.Windows.Forms.ComboBox mTruckRvHazmat;
        private System.Windows.Forms.Label mWeigthPerAxleLabel;
        private System.Windows.Forms.Label mNumberOfTrailersLabel;
        private System.Windows.Forms.Label mHazmatLabel;
    }
}
