/*
 * A WinForms user control for editing auto-routing options: the vehicle profile, the calculation
 * and elevation modes, road-type and feature avoidances, area-avoidance display toggles, and
 * truck/RV dimensions with a hazmat choice. Register attaches the child-control handlers and
 * Unregister removes them; Unregister is also called from Dispose. Most handlers end in
 * raise_OptionsChanged. A vehicle change also raises SelectedVehicleChanged, while the
 * area-avoidance toggles raise only ProfileOptionsChanged. The avoidance check boxes mirror a
 * native preferences block attached through ChangeRoutePreferences: each box is read from that
 * block when it is attached and written back to it when a box changes. Truck/RV text fields are
 * checked as they validate, and an invalid entry is reset to a stored default.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NativeInterop;

namespace bc
{
    internal partial class AutoRouteOptionsPanel_t : UserControl
    {
        /// <summary>
        /// This delegate takes no arguments, so listeners get no sender or event data, only a
        /// signal that a route option changed.
        /// </summary>
        public delegate void OptionsChangedHandler_t();
        public event OptionsChangedHandler_t OptionsChanged;
        public event EventHandler SelectedVehicleChanged;
        public event EventHandler ProfileOptionsChanged;

        /// <summary>
        /// Keys are profile types cast to int, and values are vehicle combo item texts.
        /// HandleVehicleSelectedIndexChanged indexes this with the curvy-roads key, so that entry
        /// must exist or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, string> mVehicleStrings;
        private Dictionary<int, RadioButton> mCalculationButtons;
        private Dictionary<int, RadioButton> mElevationButtons;
        private Dictionary<int, string> mHazmatStrings;

        /// <summary>
        /// Shown modally by HandleDrivingSpeedClick. Dispose closes it with a Cancel result,
        /// disposes it, and sets the field to null.
        /// </summary>
        private DrivingSpeedsForm_t mDrivingSpeedsForm;

        /// <summary>
        /// These are the texts each truck/RV field goes back to when ValidateDimension rejects its
        /// input.
        /// </summary>
        private string mDefaultHeight;
        private string mDefaultWeight;
        private string mDefaultWeightPerAxle;
        private string mDefaultNumberOfTrailers;
        private string mDefaultLength;
        private string mDefaultWidth;

        /// <summary>
        /// The event is copied to a local before the null test, so a listener removed between the
        /// test and the call cannot cause a null delegate to be invoked.
        /// </summary>
        protected void raise_OptionsChanged()
        {
            OptionsChangedHandler_t lHandler = OptionsChanged;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        protected void raise_SelectedVehicleChanged(object aSender, EventArgs aEventArgs)
        {
            EventHandler lHandler = SelectedVehicleChanged;
            if (lHandler != null)
            {
                lHandler(aSender, aEventArgs);
            }
        }

        protected void raise_ProfileOptionsChanged(object aSender, EventArgs aEventArgs)
        {
            EventHandler lHandler = ProfileOptionsChanged;
            if (lHandler != null)
            {
                lHandler(aSender, aEventArgs);
            }
        }

        /// <summary>
        /// Setting this changes the check box, so while handlers are registered it also raises
        /// ProfileOptionsChanged.
        /// </summary>
        public bool ShowAvoidancesToolStrip
        {
            get { return mShowAvoidancesToolStripCheckbox.Checked;  }
            set { mShowAvoidancesToolStripCheckbox.Checked = value; }
        }
        public bool ShowAvoidancesOnMap
        {
            get { return mShowAvoidancesOnMapCheckBox.Checked;  }
            set { mShowAvoidancesOnMapCheckBox.Checked = value; }
        }

        bool mIsAutoRoute;
        bool mShowCustomRouteOptions;

        /// <summary>
        /// WinForms sends mouse-wheel input to the focused control, so focusing the table lets the
        /// wheel scroll it.
        /// </summary>
        public void EnableMouseWheelScrolling()
        {
            mTable.Focus();
        }

        /// <summary>
        /// Each call adds every handler again, so two calls without an Unregister between them make
        /// each change raise its events twice. Calls to Register and Unregister must stay paired.
        /// </summary>
        private void Register()
        {
            mShorterDistance.CheckedChanged += new EventHandler(HandleCalculationChanged);
            mFasterTime.CheckedChanged += new EventHandler(HandleCalculationChanged);
            mCurvyRoads.CheckedChanged += new EventHandler(HandleCalculationChanged);
            mStandardElevation.CheckedChanged += new EventHandler(HandleElevationModeChanged);
            mMinimizeAscent.CheckedChanged += new EventHandler(HandleElevationModeChanged);
            mVehicle.SelectedIndexChanged += new EventHandler(HandleVehicleSelectedIndexChanged);
            mInterstates.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mMajorHighways.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mStateHighways.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mResidentialRoads.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mUnpavedRoads.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mTollRoads.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mTimeClosures.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mFerries.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mCarpoolLanes.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mUturns.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mClimbingPaths.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mCableCars.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mRoundAbouts.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mNarrowRoads.CheckedChanged += new EventHandler(HandleAvoidanceSelectionChanged);
            mShowAvoidancesToolStripCheckbox.CheckedChanged += new EventHandler(HandleAreaAvoidanceOptionsChanged);
            mShowAvoidancesOnMapCheckBox.CheckedChanged += new EventHandler(HandleAreaAvoidanceOptionsChanged);
            mTruckRvHeight.Validating += new System.ComponentModel.CancelEventHandler(HandleHeightValidating);
            mTruckRvWeight.Validating += new System.ComponentModel.CancelEventHandler(HandleWeightValidating);
            mTruckRvLength.Validating += new System.ComponentModel.CancelEventHandler(HandleLengthValidating);
            mTruckRvWidth.Validating += new System.ComponentModel.CancelEventHandler(HandleWidthValidating);
            mTruckRvWeightPerAxle.Validating += new System.ComponentModel.CancelEventHandler(HandleWeightPerAxleValidating);
            mTruckRvNumberOfTrailers.Validating += new System.ComponentModel.CancelEventHandler(HandleNumberOfTrailersValidating);
            mTruckRvHazmat.SelectedIndexChanged += new EventHandler(HandleHazmatIndexChanged);
        }
        /// <summary>
        /// A fresh delegate instance still removes the attached one, because delegates compare
        /// equal when their target and method match. Removing a handler that is not attached does
        /// nothing.
        /// </summary>
        private void Unregister()
        {
            mShorterDistance.CheckedChanged -= new EventHandler(HandleCalculationChanged);
            mFasterTime.CheckedChanged -= new EventHandler(HandleCalculationChanged);
            mCurvyRoads.CheckedChanged -= new EventHandler(HandleCalculationChanged);
            mStandardElevation.CheckedChanged -= new EventHandler(HandleElevationModeChanged);
            mMinimizeAscent.CheckedChanged -= new EventHandler(HandleElevationModeChanged);
            mVehicle.SelectedIndexChanged -= new EventHandler(HandleVehicleSelectedIndexChanged);
            mInterstates.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mMajorHighways.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mStateHighways.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mResidentialRoads.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mUnpavedRoads.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mTollRoads.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mTimeClosures.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mFerries.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mCarpoolLanes.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mUturns.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mClimbingPaths.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mCableCars.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mRoundAbouts.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mNarrowRoads.CheckedChanged -= new EventHandler(HandleAvoidanceSelectionChanged);
            mShowAvoidancesToolStripCheckbox.CheckedChanged -= new EventHandler(HandleAreaAvoidanceOptionsChanged);
            mShowAvoidancesOnMapCheckBox.CheckedChanged -= new EventHandler(HandleAreaAvoidanceOptionsChanged);
            mTruckRvHeight.Validating -= new System.ComponentModel.CancelEventHandler(HandleHeightValidating);
            mTruckRvWeight.Validating -= new System.ComponentModel.CancelEventHandler(HandleWeightValidating);
            mTruckRvLength.Validating -= new System.ComponentModel.CancelEventHandler(HandleLengthValidating);
            mTruckRvWidth.Validating -= new System.ComponentModel.CancelEventHandler(HandleWidthValidating);
            mTruckRvWeightPerAxle.Validating -= new System.ComponentModel.CancelEventHandler(HandleWeightPerAxleValidating);
            mTruckRvNumberOfTrailers.Validating -= new System.ComponentModel.CancelEventHandler(HandleNumberOfTrailersValidating);
            mTruckRvHazmat.SelectedIndexChanged -= new EventHandler(HandleHazmatIndexChanged);
        }
        
        /// <summary>
        /// In a radio group, both the button losing its check and the button gaining it fire
        /// CheckedChanged. Acting only on the checked sender reports one change per switch.
        /// </summary>
        private void HandleCalculationChanged(Object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                raise_OptionsChanged();
            }
        }

        private void HandleElevationModeChanged(Object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                raise_OptionsChanged();
            }
        }

        private void HandleVehicleSelectedIndexChanged(Object sender, EventArgs e)
        {
            // only allow curvy for curvy profile
            Boolean lCurvyEnabled = (mVehicle.SelectedIndex == mVehicle.FindString(mVehicleStrings[(int)AutorouteDb.ProfileType_t.CurvyRoads]));
            mCurvyRoads.Enabled = lCurvyEnabled;
            // The selection falls back to faster time when curvy is disabled while still checked.
            // Faster time's handler is detached during the switch because OptionsChanged is raised
            // once below anyway. The curvy button's own unchecking also fires its handler, but
            // that button is no longer checked, so it raises nothing.
            if (!mCurvyRoads.Enabled && mCurvyRoads.Checked)
            {
                using (new Detach_t(mFasterTime, "CheckedChanged", new EventHandler(HandleCalculationChanged)))
                {
                    mFasterTime.Checked = true;
                }
            }
            
            // raise the event to tell any listeners that the options have changed
            raise_OptionsChanged();
            // This is raised after OptionsChanged, with the panel itself as sender rather than the
            // combo box.
            raise_SelectedVehicleChanged(this, new EventArgs());
        }

        private void HandleDrivingSpeedClick(Object sender, EventArgs e)
        {
            // A change is reported only when the dialog returns OK and UserModified is true.
            // Cancel, or OK with no edit, raises nothing.
            if (mDrivingSpeedsForm.ShowDialog() == DialogResult.OK && mDrivingSpeedsForm.UserModified())
            {
                raise_OptionsChanged();
            }
        }

        /// <summary>The avoidance check boxes in the order of their flags in the route preferences, a byte each from offset 4.</summary>
        private CheckBox[] Avoidances
        {
            // Every get builds a new array. The order is the byte layout: index 0 (interstates) is
            // at offset 4 and index 13 (narrow roads) is at offset 17.
            get { return new[] { mInterstates, mMajorHighways, mStateHighways, mResidentialRoads, mUnpavedRoads, mTollRoads, mTimeClosures, mFerries, mCarpoolLanes, mUturns, mClimbingPaths, mCableCars, mRoundAbouts, mNarrowRoads }; }
        }

        private unsafe void HandleAvoidanceSelectionChanged(Object sender, EventArgs e)
        {
            // All 14 bytes are rewritten from the current boxes, not just the one that changed.
            // With no block attached, nothing is stored, but OptionsChanged still fires.
            if (mRoutePreferences != null)
            {
                for (int vIndex = 0; vIndex < Avoidances.Length; vIndex++)
                {
                    ((byte*)mRoutePreferences)[4 + vIndex] = (byte)(Avoidances[vIndex].Checked ? 1 : 0);
                }
            }
            raise_OptionsChanged();
        }

        private void HandleAreaAvoidanceOptionsChanged(Object sender, EventArgs e)
        {
            // The area-avoidance toggles raise ProfileOptionsChanged instead of OptionsChanged.
            raise_ProfileOptionsChanged(this, EventArgs.Empty);
        }

        private void HandleHazmatIndexChanged(object sender, EventArgs e)
        {
            raise_OptionsChanged();
        }

        /// <summary>
        /// Shows another set of route preferences (the avoidances checked as they say): the handlers
        /// are detached while the panel takes the new preferences, so the switch itself reports no
        /// change; a changed avoidance is written into them.
        /// </summary>
        public unsafe void ChangeRoutePreferences(void* aPreferences)
        {
            // Handlers are detached first, so setting Checked below neither writes back into the
            // block nor raises OptionsChanged once per box. The panel only stores the pointer and
            // nothing here frees it, so the memory must stay valid while it is attached. With
            // null, the boxes keep their state and later writes are skipped.
            Unregister();
            mRoutePreferences = aPreferences;
            for (int vIndex = 0; aPreferences != null && vIndex < Avoidances.Length; vIndex++)
            {
                // Any non-zero byte counts as checked. For example, a byte of 2 shows as checked
                // and is rewritten as 1 on the next avoidance change.
                Avoidances[vIndex].Checked = ((byte*)aPreferences)[4 + vIndex] != 0;
            }
            Register();
        }

        /// <summary>
        /// Points to the native preferences block that the avoidance bytes are read from and
        /// written to. It is null when no block is attached.
        /// </summary>
        private unsafe void* mRoutePreferences;

        private void HandleHeightValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Validating handlers never set e.Cancel, so focus always moves on; a bad value is
            // replaced rather than held.
            ValidateDimension(mTruckRvHeight, mDefaultHeight, false);
        }

        private void HandleWeightValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateDimension(mTruckRvWeight, mDefaultWeight, false);
        }

        private void HandleLengthValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateDimension(mTruckRvLength, mDefaultLength, false);
        }

        private void HandleWidthValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateDimension(mTruckRvWidth, mDefaultWidth, false);
        }

        private void HandleWeightPerAxleValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateDimension(mTruckRvWeightPerAxle, mDefaultWeightPerAxle, false);
        }

        private void HandleNumberOfTrailersValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only the trailer count has to be a whole number; the other fields accept fractions.
            ValidateDimension(mTruckRvNumberOfTrailers, mDefaultNumberOfTrailers, true);
        }

        /// <summary>
        /// A text that is no non-negative number (a whole one for counts) goes back to the field's
        /// default; a valid edit reports the options changed.
        /// </summary>
        private void ValidateDimension(TextBox aTextBox, string aDefault, bool aWholeNumber)
        {
            double vValue;
            int vCount;
            // TryParse without a format provider uses the current culture. For example, "12.5"
            // passes for height, "2.0" fails for trailers and resets, "-1" fails both checks, and
            // empty text fails to parse and reverts to the default.
            bool vValid = aWholeNumber ? (int.TryParse(aTextBox.Text, out vCount) && vCount >= 0)
                                       : (double.TryParse(aTextBox.Text, out vValue) && vValue >= 0.0);
            if (!vValid)
            {
                // Reverting to the default returns before raise_OptionsChanged, so a reset is not
                // reported even when the default differs from the previous value.
                aTextBox.Text = aDefault;
                return;
            }
            raise_OptionsChanged();
        }

        // There is some sort of issue where the form doesn't receive a focus and changes
        // are not persisted until the user moves focus to a seperate control
        private void HandleMouseEnter(Object aSender, EventArgs aEventArgs)
        {
            // Entering the table raises the panel's own MouseEnter event, with empty arguments.
            base.OnMouseEnter(EventArgs.Empty);
        }
    }
}

#pragma warning restore 1591
