/*
 * Keeps keys of the waypoints being edited and turns them back into tags on each use through
 * Waypoints, so a waypoint deleted meanwhile is skipped. PopulateWaypointData fills each field
 * through Shared, storing both the shown text (the mDefault fields) and whether the values differ
 * (the mHasMulti fields). Text edits go through ApplyText and measures through ValidateMeasure;
 * both compare against the shown text, so an untouched field writes nothing. Symbol and
 * display-mode changes are written straight to every waypoint. ShowProperties attaches unit,
 * geo-settings, transaction and selection handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    // The bulk waypoint tab's own logic: which waypoints it shows, how their shared values fill the
    // fields and how an edit reaches every waypoint. The designer part holds the controls.
    internal partial class BulkEditWaypointPropertiesTab_t
    {
        public BulkEditWaypointPropertiesTab_t()
        {
            mWaypoints = new List<UserDataKey_t>();
            // This text marks differing values and is never written to a waypoint, because
            // ApplyText and ValidateMeasure both skip it.
            mMultiValueStr = "(multiple values)";
            InitializeComponent();
            // The timer is created in components, so disposing components disposes it too.
            mTimer = new Timer(components);
            mTimer.Interval = 1000;
            mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName));
            mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolOnly));
            mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndDescription));
        }

        /// <summary>
        /// Shows aWaypoints; HideProperties must run before the next call, or every event is
        /// handled twice.
        /// </summary>
        public unsafe void ShowProperties(IList<WaypointTag_t> aWaypoints)
        {
            // Keys are stored rather than tags; Waypoints rebuilds the tags from them on each use.
            mWaypoints.Clear();
            foreach (WaypointTag_t waypoint in aWaypoints)
            {
                mWaypoints.Add(UserDataKeyFactory_t.CreateKey(waypoint));
            }
            // Name and position are shown read-only: the name field holds all the names joined,
            // and position is either the shared value or the multiple-values text.
            mNameText.ReadOnly = true;
            mPosition.ReadOnly = true;
            // The whole tab is disabled when the editor reports that data cannot be modified.
            Enabled = Module1.GetUserDataEditor().CanModifyData();
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
            Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
            Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            Module1.GetSelection().Events().BeforeSelectionChanged += new SelectionEventHandler_t(HandleBeforeSelectionChanged);
            // The fields are filled after the handlers are attached, and Register runs last.
            PopulateWaypointData();
            Register();
        }

        /// <summary>The tags of the waypoints shown; keys whose waypoint is gone are skipped.</summary>
        private List<WaypointTag_t> Waypoints()
        {
            List<WaypointTag_t> waypoints = new List<WaypointTag_t>();
            foreach (UserDataKey_t key in mWaypoints)
            {
                WaypointTag_t waypoint = WaypointTag_t.Waypoint(key.Name);
                if (waypoint != null)
                {
                    waypoints.Add(waypoint);
                }
            }
            return waypoints;
        }

        /// <summary>
        /// A value all waypoints share is shown; differing ones show the multiple-values text.
        /// </summary>
        private string Shared(List<WaypointTag_t> aWaypoints, Converter<WaypointTag_t, string> aValue, out bool aHasMulti)
        {
            List<string> values = aWaypoints.ConvertAll(aValue);
            // For example, values "10 m","10 m" give "10 m" and no multi flag, while "10 m","12 m"
            // give the multiple-values text. An empty list gives an empty string, and a single
            // value never counts as multiple.
            aHasMulti = values.Count > 1 && !values.TrueForAll(value => value == values[0]);
            return aHasMulti ? mMultiValueStr : (values.Count > 0 ? values[0] : string.Empty);
        }

        private void PopulateWaypointData()
        {
            List<WaypointTag_t> waypoints = Waypoints();
            // Names are never shared; they are all joined, as in "A, B, C".
            mNameText.Text = string.Join(", ", waypoints.ConvertAll(waypoint => waypoint.Name).ToArray());
            // Each measure is formatted in the current units before the comparison, so two values
            // that format alike count as the same.
            mPosition.Text = Shared(waypoints, waypoint => Module1.FormatPositionWithGeoSettings(waypoint.Position), out mHasMultiPosition);
            // The shown text is kept as the field's default so validation can tell an untouched
            // field from an edit.
            mElevation.Text = mDefaultElevation = Shared(waypoints, waypoint => Module1.FormatElevation(waypoint.Altitude), out mHasMultiElevation);
            mDepth.Text = mDefaultDepth = Shared(waypoints, waypoint => Module1.FormatDepth(waypoint.Depth), out mHasMultiDepth);
            mProximity.Text = mDefaultProximity = Shared(waypoints, waypoint => Module1.FormatDistance(waypoint.Proximity), out mHasMultiProximity);
            mTemperature.Text = mDefaultTemperature = Shared(waypoints, waypoint => Module1.FormatTemperature(waypoint.Temperature), out mHasMultiTemperature);
            mStreet.Text = mDefaultStreet = Shared(waypoints, waypoint => waypoint.Street, out mHasMultiStreet);
            mCity.Text = mDefaultCity = Shared(waypoints, waypoint => waypoint.City, out mHasMultiCity);
            mState.Text = mDefaultState = Shared(waypoints, waypoint => waypoint.State, out mHasMultiState);
            mPostalCode.Text = mDefaultPostalCode = Shared(waypoints, waypoint => waypoint.Zip, out mHasMultiPostalCode);
            mCountry.Text = mDefaultCountry = Shared(waypoints, waypoint => waypoint.Country, out mHasMultiCountry);
            mPhoneNumber.Text = mDefaultPhoneNumber = Shared(waypoints, waypoint => waypoint.Phone, out mHasMultiPhoneNumber);
            mHasMultiSymbol = waypoints.Count > 1 && !waypoints.TrueForAll(waypoint => waypoint.Symbol == waypoints[0].Symbol);
            // Differing symbols, or no waypoints, set the picker to Symbol_t.invalid, which
            // HandleSymbolChanged will not write back.
            mSymbol.Symbol = (mHasMultiSymbol || waypoints.Count == 0) ? gdb.Symbol_t.invalid : waypoints[0].Symbol;
            mHasMultiDisplayMode = waypoints.Count > 1 && !waypoints.TrueForAll(waypoint => ReferenceEquals(waypoint.DisplayMode, waypoints[0].DisplayMode));
            // A null selection leaves the combo blank, and HandleDisplayModeSelectedIndexChanged
            // ignores null.
            mDisplayMode.SelectedItem = (mHasMultiDisplayMode || waypoints.Count == 0) ? null : waypoints[0].DisplayMode;
        }

        private void HandleSymbolChanged(object sender, EventArgs e)
        {
            gdb.Symbol_t symbol = mSymbol.Symbol;
            if (symbol != gdb.Symbol_t.invalid)
            {
                foreach (WaypointTag_t waypoint in Waypoints())
                {
                    waypoint.Symbol = symbol;
                }
                // After the write every waypoint shares the symbol, so the multi flag is cleared.
                mHasMultiSymbol = false;
            }
        }

        private void HandleDisplayModeSelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayModeTag_t displayMode = mDisplayMode.SelectedItem as DisplayModeTag_t;
            if (displayMode != null)
            {
                foreach (WaypointTag_t waypoint in Waypoints())
                {
                    waypoint.DisplayMode = displayMode;
                }
                mHasMultiDisplayMode = false;
            }
        }

        /// <summary>
        /// A text edit reaches every waypoint unless it is the shown value or the multiple-values
        /// text; the edited text becomes the shown value.
        /// </summary>
        private void ApplyText(TextBox aTextBox, ref string aDefault, ref bool aHasMulti, Action<WaypointTag_t, string> aSet)
        {
            string text = aTextBox.Text;
            // Comparing to the default means leaving an untouched field writes nothing. Leaving
            // the multiple-values text in place keeps each waypoint's own value.
            if (text == aDefault || text == mMultiValueStr)
            {
                return;
            }
            foreach (WaypointTag_t waypoint in Waypoints())
            {
                aSet(waypoint, text);
            }
            // The written text becomes the new default, so the same text is not written again.
            aDefault = text;
            aHasMulti = false;
        }

        private void HandleStreetChanged() { ApplyText(mStreet, ref mDefaultStreet, ref mHasMultiStreet, (waypoint, text) => waypoint.Street = text); }
        private void HandleCityChanged() { ApplyText(mCity, ref mDefaultCity, ref mHasMultiCity, (waypoint, text) => waypoint.City = text); }
        private void HandleStateChanged() { ApplyText(mState, ref mDefaultState, ref mHasMultiState, (waypoint, text) => waypoint.State = text); }
        private void HandlePostalCodeChanged() { ApplyText(mPostalCode, ref mDefaultPostalCode, ref mHasMultiPostalCode, (waypoint, text) => waypoint.Zip = text); }
        private void HandleCountryChanged() { ApplyText(mCountry, ref mDefaultCountry, ref mHasMultiCountry, (waypoint, text) => waypoint.Country = text); }
        private void HandlePhoneNumberChanged() { ApplyText(mPhoneNumber, ref mDefaultPhoneNumber, ref mHasMultiPhoneNumber, (waypoint, text) => waypoint.Phone = text); }

        /// <summary>
        /// A measure is valid when it is unchanged, the multiple-values text, empty or readable in
        /// the user's units; a changed readable value reaches every waypoint. Unreadable text is
        /// flagged on the field and reported invalid.
        /// </summary>
        private bool ValidateMeasure(TextBox aTextBox, ref string aDefault, ref bool aHasMulti, Func<string, double> aParse, Action<WaypointTag_t, double> aSet)
        {
            string text = aTextBox.Text;
            // An empty measure is accepted but writes nothing, so the waypoints keep their values.
            if (text == aDefault || text == mMultiValueStr || string.IsNullOrEmpty(text))
            {
                mToolTip.SetToolTip(aTextBox, null);
                return true;
            }
            double value;
            try
            {
                // Only FormatException is caught; its message is shown as the field's tooltip.
                value = aParse(text);
            }
            catch (FormatException exception)
            {
                mToolTip.SetToolTip(aTextBox, exception.Message);
                return false;
            }
            // The tooltip is cleared on success, so an earlier error message does not stay.
            mToolTip.SetToolTip(aTextBox, null);
            foreach (WaypointTag_t waypoint in Waypoints())
            {
                aSet(waypoint, value);
            }
            aDefault = text;
            aHasMulti = false;
            return true;
        }

        private bool ValidateElevation() { return ValidateMeasure(mElevation, ref mDefaultElevation, ref mHasMultiElevation, Module1.ParseElevation, (waypoint, value) => waypoint.Altitude = value); }
        private bool ValidateDepth() { return ValidateMeasure(mDepth, ref mDefaultDepth, ref mHasMultiDepth, Module1.ParseDepth, (waypoint, value) => waypoint.Depth = value); }
        private bool ValidateProximity() { return ValidateMeasure(mProximity, ref mDefaultProximity, ref mHasMultiProximity, Module1.ParseDistance, (waypoint, value) => waypoint.Proximity = value); }
        private bool ValidateTemperature() { return ValidateMeasure(mTemperature, ref mDefaultTemperature, ref mHasMultiTemperature, Module1.ParseTemperature, (waypoint, value) => waypoint.Temperature = value); }

        private void DisposeComponents()
        {
            // HideProperties runs before components, and mTimer with it, are disposed.
            HideProperties();
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
