/*
 * Shows and edits one waypoint's properties in a tab. A base class reaches the designer controls
 * through the overridden accessors below, and it stores the shown waypoint through the Waypoint
 * setter. ShowProperties binds the elevation, depth, temperature and proximity boxes through
 * converters that format and parse in the user's units. It binds the address boxes directly, sets
 * read-only state from edit permission, registers the boxes with a delayed-binding helper and
 * subscribes to unit changes. HideProperties undoes each of those steps, so the two calls must
 * alternate: a second ShowProperties without a HideProperties would add bindings and a handler
 * again.
 */
using NativeInterop;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    partial class WaypointPropertiesTab_t : WaypointPropertiesTabBase_t
    {
        //======================================================================
        // forwarded members

        protected override ComboBox DisplayMode
        {
            get
            {
                return mDisplayMode;
            }
        }

        /// <summary>
        /// This is the only forwarded member with a setter. mWaypoint is assigned nowhere else in
        /// this class, so the waypoint used by ShowProperties is whatever the base class stored
        /// here.
        /// </summary>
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
            get
            {
                return mSymbol;
            }
        }

        protected override TextBox NameText
        {
            get
            {
                return mNameText;
            }
        }

        /// <summary>
        /// Hands the base class the designer container that also owns mToolTip, since the tooltip
        /// is created with this.components.
        /// </summary>
        protected override IContainer Components
        {
            get
            {
                return components;
            }
        }

        protected override TextBox Position
        {
            get
            {
                return mPosition;
            }
        }

        protected override Label PositionPreview
        {
            get
            {
                return mPositionPreviewLabel;
            }
        }

        protected override ToolTip ToolTip
        {
            get
            {
                return mToolTip;
            }
        }

        protected override FlowLayoutPanel OuterLayout
        {
            get
            {
                return mOuterLayout;
            }
        }

        protected override Label DateModified
        {
            get
            {
                return mDateModified;
            }
        }

        protected override Label DateCreated
        {
            get
            {
                return mDateCreated;
            }
        }

        //======================================================================
        // members

        public override void ShowProperties(WaypointTag_t aWptTag)
        {
            // Must run first, because the code below reads mWaypoint, which only the base class
            // sets through the Waypoint setter.
            base.ShowProperties(aWptTag);

            SetToolTipText();

            // Permission is read once per show; a change while the tab is shown does not update
            // ReadOnly until the next ShowProperties.
            bool lCanEdit = Module1.GetUserDataEditor().CanModifyData();

            // Only these ten boxes get their ReadOnly state here; the name, position, symbol and
            // display-mode controls are not touched by this method.
            mElevation.ReadOnly = !lCanEdit;
            mDepth.ReadOnly = !lCanEdit;
            mProximity.ReadOnly = !lCanEdit;
            mTemperature.ReadOnly = !lCanEdit;
            mStreet.ReadOnly = !lCanEdit;
            mCity.ReadOnly = !lCanEdit;
            mState.ReadOnly = !lCanEdit;
            mZip.ReadOnly = !lCanEdit;
            mCountry.ReadOnly = !lCanEdit;
            mPhone.ReadOnly = !lCanEdit;

            // Matched by the removal in HideProperties; without that, the handler would keep
            // firing for this tab after it is hidden.
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;

            // A mode that is not supported gets no list entry, so index -1 leaves the combo blank
            // instead of selecting a value the list does not hold.
            if (!Module1.IsSupportedDisplayMode2(mWaypoint.DisplayMode))
            {
                mDisplayMode.SelectedIndex = -1;
            }
            else
            {
                mDisplayMode.SelectedItem = mWaypoint.DisplayMode;
            }

            {
                // Formatting is on so the Format and Parse handlers run. OnValidation writes back
                // only when the box validates, so a half-typed number never reaches the waypoint.
                Binding lBoundProperty = new Binding("Text", mWaypoint, "Altitude",
                    true, DataSourceUpdateMode.OnValidation);

                lBoundProperty.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleElevationFormat;
                lBoundProperty.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleElevationParse;

                mElevation.DataBindings.Add(lBoundProperty);
            }

            {
                Binding lBoundProperty = new Binding("Text", mWaypoint, "Depth",
                    true, DataSourceUpdateMode.OnValidation);

                lBoundProperty.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleDepthFormat;
                lBoundProperty.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleDepthParse;

                mDepth.DataBindings.Add(lBoundProperty);
            }

            {
                Binding lBoundProperty = new Binding("Text", mWaypoint, "Temperature",
                    true, DataSourceUpdateMode.OnValidation);

                lBoundProperty.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleTemperatureFormat;
                lBoundProperty.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleTemperatureParse;

                mTemperature.DataBindings.Add(lBoundProperty);
            }

            {
                Binding lBoundProperty = new Binding("Text", mWaypoint, "Proximity",
                    true, DataSourceUpdateMode.OnValidation);

                lBoundProperty.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat;
                lBoundProperty.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceParse;

                mProximity.DataBindings.Add(lBoundProperty);
            }

            // Address fields are plain strings needing no unit conversion, so formatting is off
            // and each text change is written straight to the waypoint.
            mStreet.DataBindings.Add("Text", mWaypoint, "Street", false, DataSourceUpdateMode.OnPropertyChanged);
            mCity.DataBindings.Add("Text", mWaypoint, "City", false, DataSourceUpdateMode.OnPropertyChanged);
            mState.DataBindings.Add("Text", mWaypoint, "State", false, DataSourceUpdateMode.OnPropertyChanged);
            mZip.DataBindings.Add("Text", mWaypoint, "Zip", false, DataSourceUpdateMode.OnPropertyChanged);
            mCountry.DataBindings.Add("Text", mWaypoint, "Country", false, DataSourceUpdateMode.OnPropertyChanged);
            mPhone.DataBindings.Add("Text", mWaypoint, "Phone", false, DataSourceUpdateMode.OnPropertyChanged);

            // The same ten boxes are unregistered in HideProperties; a box added here must be
            // added there too.
            Module1.GetDelayedBinding().Register(mDepth);
            Module1.GetDelayedBinding().Register(mElevation);
            Module1.GetDelayedBinding().Register(mProximity);
            Module1.GetDelayedBinding().Register(mTemperature);
            Module1.GetDelayedBinding().Register(mStreet);
            Module1.GetDelayedBinding().Register(mCity);
            Module1.GetDelayedBinding().Register(mState);
            Module1.GetDelayedBinding().Register(mZip);
            Module1.GetDelayedBinding().Register(mCountry);
            Module1.GetDelayedBinding().Register(mPhone);
        }

        /// <summary>
        /// Each unit field's tooltip shows a value in the units it is entered in, so it follows
        /// the user's units.
        /// </summary>
        private void SetToolTipText()
        {
            // Formatting zero gives a sample value in the current units. This is called on each
            // show and again on every units change so the hint stays current.
            mToolTip.SetToolTip(mElevation, Module1.FormatElevation(0.0));
            mToolTip.SetToolTip(mDepth, Module1.FormatDepth(0.0));
            mToolTip.SetToolTip(mProximity, Module1.FormatDistance(0.0));
            mToolTip.SetToolTip(mTemperature, Module1.FormatTemperature(0.0));
        }

        public override void HideProperties()
        {
            // Teardown runs in reverse: first unregister from the delayed-binding helper, then
            // drop the bindings, then unsubscribe from unit changes.
            base.HideProperties();

            Module1.GetDelayedBinding().Unregister(mDepth);
            Module1.GetDelayedBinding().Unregister(mElevation);
            Module1.GetDelayedBinding().Unregister(mProximity);
            Module1.GetDelayedBinding().Unregister(mTemperature);
            Module1.GetDelayedBinding().Unregister(mStreet);
            Module1.GetDelayedBinding().Unregister(mCity);
            Module1.GetDelayedBinding().Unregister(mState);
            Module1.GetDelayedBinding().Unregister(mZip);
            Module1.GetDelayedBinding().Unregister(mCountry);
            Module1.GetDelayedBinding().Unregister(mPhone);

            // Clearing lets the next ShowProperties bind the same Text property to another
            // waypoint without a second binding on each box.
            mDepth.DataBindings.Clear();
            mElevation.DataBindings.Clear();
            mProximity.DataBindings.Clear();
            mTemperature.DataBindings.Clear();
            mStreet.DataBindings.Clear();
            mCity.DataBindings.Clear();
            mState.DataBindings.Clear();
            mZip.DataBindings.Clear();
            mCountry.DataBindings.Clear();
            mPhone.DataBindings.Clear();

            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
        }

        //======================================================================
        // members

        private void HandleUnitsUpdated()
        {
            // Runs only while the tab is shown, between the subscription in ShowProperties and its
            // removal in HideProperties.
            SetToolTipText();

            // Inject proper units suffix into the display.
            Module1.ReadAllBindings(mTemperature);
            // Only the four unit-formatted boxes are re-read; the address boxes show raw strings
            // and do not change with units.
            Module1.ReadAllBindings(mElevation);
            Module1.ReadAllBindings(mDepth);
            Module1.ReadAllBindings(mProximity);
        }

        /// <summary>
        /// The waypoint being shown; it is set through the Waypoint setter and read by
        /// ShowProperties for display mode and every binding.
        /// </summary>
        WaypointTag_t mWaypoint;
    }
}
