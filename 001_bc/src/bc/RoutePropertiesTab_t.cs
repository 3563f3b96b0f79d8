/*
 * Shows and edits one route in a tab. ShowProperties stores the route, enables the edit controls
 * only when data can be modified, subscribes to route, selection, settings, units and map product
 * events, two-way syncs the color and binds the name. HideProperties removes those same
 * subscriptions and bindings, then clears mRoute, so the two calls are meant to alternate. Dispose
 * reaches HideProperties through ReleaseResources. While a route is shown, event handlers refresh
 * the stats, the mixed-profile marker and the optimize button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NativeInterop;

namespace bc
{
    /// <summary>
    /// Route Stops Properties tab
    /// </summary>
    internal partial class RoutePropertiesTab_t : UserControl, PropertiesControlIntf_t
    {
        /// <summary>
        /// Route currently shown; null before ShowProperties and after HideProperties, which is why
        /// several handlers test it before use.
        /// </summary>
        private RouteTag_t mRoute = null;
        /// <summary>
        /// Re-entrancy guard for the color sync. Setting the route color raises ColorChanged, which
        /// sets the combo, which raises SelectedIndexChanged; the flag stops that echo after one
        /// step.
        /// </summary>
        private bool mIgnoreUpdates = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RoutePropertiesTab_t()
        {
            // If either initialization step throws, the partly built control is disposed and the
            // exception rethrown. base.Dispose is called directly, so this class's Dispose
            // override and its HideProperties cleanup are skipped.
            try
            {
                //  Initialize controls
                //
                this.InitializeComponent();
                // Must follow InitializeComponent because it writes to the stops panel, check
                // boxes and toolbar created there.
                this.Initialize();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The check boxes start from the saved route settings; the activity profile toolbar shows
        /// only where the feature is on.
        /// </summary>
        private void Initialize()
        {
            // Reuses the settings-changed handlers so the stops panel and both check boxes start
            // from the stored values.
            this.HandleRoutesCenterMapChanged();
            this.HandleRoutesAdvancedViewChanged();
            this.mActivityProfilesToolBar.Visible = Module1.GetApplicationFeatures().DisplayActivityProfiles();
        }

        /// <summary>
        /// The stats panel shows the route's figures; the message that leads back to the whole route
        /// shows while part of it is selected.
        /// </summary>
        /// <summary>
        /// The trail options follow the selected map product: they are shown again for the route.
        /// </summary>
        private void MapProductChanged()
        {
            // Existing options are hidden first; with no route shown the trail toolbar stays
            // hidden.
            this.mTrailToolBar.HideTrailOptions();
            if (this.mRoute != null)
            {
                this.mTrailToolBar.ShowTrailOptions(this.mRoute);
            }
        }

        /// <summary>
        /// Does nothing when no route is shown.
        /// </summary>
        private void UpdateRouteStats()
        {
            if (mRoute == null)
            {
                return;
            }
            mStatsPanel.ShowRoute(mRoute);
            // The message box is visible only while the route has a sub-selection; clicking its
            // label clears the sub-selection.
            mMessageGroupBox.Visible = Module1.GetActiveDataManager().RouteHasSubSelection();
        }

        /// <summary>
        /// Called from Dispose(true) so the long-lived services drop their handler references to
        /// this control.
        /// </summary>
        private void ReleaseResources()
        {
            this.HideProperties();
        }

        /// <summary>
        /// Method to show properties for the specified route
        /// </summary>
        public void ShowProperties(RouteTag_t aRteTag)
        {
            // Stored first because MapProductChanged, UpdateRouteActivityProfileToolBar and
            // UpdateRouteStats all read mRoute.
            this.mRoute = aRteTag;
            //
            //  Show custom properties of the control
            //
            {
                // Each subscription below has a matching removal in HideProperties; add or remove
                // them in pairs.
                Module1.GetMapProductManager().SelectedMapProductChanged += this.HandleSelectedMapProductChanged;
                //
                //  Bind to ActivityProfile
                //
                bool lCanModifyData = Module1.GetUserDataEditor().CanModifyData();
                // The feature test here must match the one in HideProperties, or the
                // ProfileIdChanged handler would be left attached.
                if (Module1.GetApplicationFeatures().DisplayActivityProfiles())
                {
                    this.mActivityProfilesToolBar.Enabled = lCanModifyData;
                    this.mActivityProfilesToolBar.DisplayActivityProfile(this.mRoute);
                    // Computes the mixed-profile marker from the via points before listening for
                    // profile changes.
                    this.UpdateRouteActivityProfileToolBar();
                    this.mRoute.ProfileIdChanged += this.HandleProfileTypeChanged;
                }
                //
                // Bind/Show maptype selector
                //
                this.MapProductChanged();
                //
                //  Update controls
                //
                this.mName.ReadOnly = !lCanModifyData;
                // All edit controls follow the same permission flag; the optimize button also
                // needs the route to be optimizable.
                this.mColor.Enabled = lCanModifyData;
                this.mRouteStops.ReadOnly = !lCanModifyData;
                this.mRecalculateButton.Enabled = lCanModifyData;
                this.mInvertButton.Enabled = lCanModifyData;
                this.mCreateTrackButton.Enabled = lCanModifyData;
                this.UpdateOptimizeButton();
                //
                //  Register for route selection changed events
                //
                Module1.GetActiveDataManager().Events().ActiveRouteSubSelectionChanged += this.HandleActiveRouteSubSelectionChanged;
                Module1.GetActiveDataManager().Events().ActiveRouteUpdated += this.HandleActiveRouteDataUpdated;
                Module1.GetUserSettings().RoutesCenterMapChanged += this.HandleRoutesCenterMapChanged;
                Module1.GetUserSettings().RoutesAdvancedViewChanged += this.HandleRoutesAdvancedViewChanged;
                Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += this.HandleUnitsUpdated;
                Module1.GetSettingsEventsInstance().GeoSettingsChanged += this.HandleGeoSettingsChanged;
                //
                //  Color
                //
                this.mColor.Color = this.mRoute.Color;
                // Subscribed after the initial color is assigned, so that assignment cannot run
                // HandleColorControlChanged and write back to the route.
                this.mColor.SelectedIndexChanged += this.HandleColorControlChanged;
                this.mRoute.ColorChanged += this.HandleColorDataChanged;
                //
                //  Databind
                //
                System.Windows.Forms.Binding lNameBinding = new System.Windows.Forms.Binding("Text", this.mRoute, "Name", true, DataSourceUpdateMode.OnValidation);
                // With OnValidation the route name changes when the text box validates, not on
                // every keystroke; the parse handler converts the typed text first.
                lNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleRteNameParse;

                this.mName.DataBindings.Add(lNameBinding);
                // Unregistered in HideProperties before the bindings are cleared.
                Module1.GetDelayedBinding().Register(this.mName);
                //
                //   Show route stops
                //
                this.mRouteStops.ShowProperties(this.mRoute);
                //
                //  Show stats and total
                //
                this.UpdateRouteStats();
            }
        }

        /// <summary>
        /// Closing properties.
        /// </summary>
        public void Closing()
        {
            // Saves pending stop edits only; unbinding is left to HideProperties.
            this.mRouteStops.SaveIfNeeded();
        }

        /// <summary>
        /// Method to finish showing properties
        /// </summary>
        public virtual void HideProperties()
        {
            {
                //
                //  unregister map changed
                //
                Module1.GetMapProductManager().SelectedMapProductChanged -= this.HandleSelectedMapProductChanged;
                //
                //  Unbind from ActivityProfile
                //
                if (Module1.GetApplicationFeatures().DisplayActivityProfiles())
                {
                    // HideProperties also runs from Dispose, possibly before any ShowProperties
                    // call, hence the null checks on mRoute.
                    this.mActivityProfilesToolBar.HideActivityProfile();
                    if (this.mRoute != null)
                    {
                        this.mRoute.ProfileIdChanged -= this.HandleProfileTypeChanged;
                    }
                }
                //
                // Unbind from trail options
                //
                this.mTrailToolBar.HideTrailOptions();
                //
                //  Unregister for route selection changed events
                //
                Module1.GetActiveDataManager().Events().ActiveRouteSubSelectionChanged -= this.HandleActiveRouteSubSelectionChanged;
                Module1.GetActiveDataManager().Events().ActiveRouteUpdated -= this.HandleActiveRouteDataUpdated;
                Module1.GetUserSettings().RoutesCenterMapChanged -= this.HandleRoutesCenterMapChanged;
                Module1.GetUserSettings().RoutesAdvancedViewChanged -= this.HandleRoutesAdvancedViewChanged;
                Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= this.HandleUnitsUpdated;
                Module1.GetSettingsEventsInstance().GeoSettingsChanged -= this.HandleGeoSettingsChanged;
                //
                //  Color
                //
                this.mColor.SelectedIndexChanged -= this.HandleColorControlChanged;
                if (this.mRoute != null)
                {
                    this.mRoute.ColorChanged -= this.HandleColorDataChanged;
                }
                //
                //  Databind
                //
                Module1.GetDelayedBinding().Unregister(this.mName);
                // Cleared before mRoute is nulled so the binding no longer points at the route.
                this.mName.DataBindings.Clear();

                // From here mRoute-guarded handlers such as UpdateRouteStats become no-ops.
                this.mRoute = null;
                //
                //   Hide route stops
                //
                this.mRouteStops.HideProperties();
            }
        }

        /// <summary>
        /// Adds the mixed-type entry as soon as any via point has a known waypoint profile id;
        /// removes it only when none do. Example: with three via points where the second has a
        /// known id, the loop adds the entry after two iterations and returns.
        /// </summary>
        private void UpdateRouteActivityProfileToolBar()
        {
            //
            // See if any point have mixed types
            //
            NativeInterop.OptionalInt lWaypointProfileId = new NativeInterop.OptionalInt();
            for (int idx = 0; idx < this.mRoute.ViaCount; ++idx)
            {
                // The same OptionalInt is filled for each via point.
                this.mRoute.ViaPoints[idx].get_RouteWaypointProfileId(ref lWaypointProfileId);
                bool lIsKnown;
                try
                {
                    // Read into a local before Dispose so the test below does not touch the
                    // disposed value.
                    lIsKnown = lWaypointProfileId.IsKnown();
                }
                finally
                {
                    lWaypointProfileId.Dispose();
                }
                if (lIsKnown)
                {
                    //
                    // Add the oddball
                    //
                    this.mActivityProfilesToolBar.AddMixedType();
                    return;
                }
            }
            //
            // None found
            //
            this.mActivityProfilesToolBar.RemoveMixedType();
        }

        private void UpdateOptimizeButton()
        {
            // Enabled only when both the data can be modified and the route can be optimized.
            this.mOptimizeButton.Enabled = Module1.GetUserDataEditor().CanModifyData() && Module1.GetUserDataEditor().CanOptimizeRoute();
        }

        private void HandleColorControlChanged(object aSender, EventArgs aArgs)
        {
            // SelectedIndex below zero means no color is selected, so there is nothing to copy to
            // the route.
            if (this.mColor.SelectedIndex >= 0 && this.mRoute != null && this.mIgnoreUpdates == false)
            {
                try
                {
                    // Set before writing so the route's ColorChanged echo is ignored; finally
                    // clears the flag even if the setter throws.
                    this.mIgnoreUpdates = true;
                    this.mRoute.Color = this.mColor.Color;
                }
                finally
                {
                    this.mIgnoreUpdates = false;
                }
            }
        }

        private void HandleColorDataChanged(object aSender, EventArgs aArgs)
        {
            if (this.mRoute != null && this.mIgnoreUpdates == false)
            {
                try
                {
                    // Same guard in the other direction: the combo's SelectedIndexChanged echo is
                    // ignored.
                    this.mIgnoreUpdates = true;
                    this.mColor.Color = this.mRoute.Color;
                }
                finally
                {
                    this.mIgnoreUpdates = false;
                }
            }
        }

        private void HandleUnitsUpdated()
        {
            this.UpdateRouteStats();
        }

        private void HandleGeoSettingsChanged()
        {
            this.UpdateRouteStats();
        }

        private void HandleRoutesCenterMapChanged()
        {
            // The stops panel and the check box both take the stored value, so they agree
            // whichever side changed it.
            this.mRouteStops.AutoCenterMap = Module1.GetUserSettings().RoutesCenterMap;
            this.mCenterMapButton.Checked = Module1.GetUserSettings().RoutesCenterMap;
        }

        private void HandleRoutesAdvancedViewChanged()
        {
            this.mRouteStops.AdvancedView = Module1.GetUserSettings().RoutesAdvancedView;
            this.mAdvancedViewButton.Checked = Module1.GetUserSettings().RoutesAdvancedView;
        }

        /// <summary>
        /// A profile id of 0 counts as invalid, so the user is sent back to the route options page.
        /// </summary>
        private void HandleProfileTypeChanged(object aSender, EventArgs aArgs)
        {
            //
            // If revert to invalid Id - go back to Options
            //
            if (this.mRoute.ProfileId == 0)
            {
                Singleton_t<PageManager_t>.Instance.ShowRouteOptionsPage();
            }
        }

        private void HandleCenterMapClicked(object aSender, EventArgs aArgs)
        {
            // Only toggles the stored setting; the check box and stops panel follow through
            // RoutesCenterMapChanged.
            Module1.GetUserSettings().RoutesCenterMap = !Module1.GetUserSettings().RoutesCenterMap;
        }

        private void HandleAdvancedViewButtonClicked(object sender, EventArgs e)
        {
            Module1.GetUserSettings().RoutesAdvancedView = !Module1.GetUserSettings().RoutesAdvancedView;
        }

        private void HandlePrintClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().PrintSelection();
        }

        private void HandleRecalculateClicked(object sender, EventArgs e)
        {
            // Recalculation is done by saving the stops panel's current stops.
            this.mRouteStops.Save();
        }

        private void HandleOptimizeClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().OptimizeRoute();
        }

        private void HandleInvertClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().InvertRoute();
        }

        private void HandleCreateTrackFromClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateTrackFromRoute();
        }

        private void HandleActiveRouteSubSelectionChanged()
        {
            this.UpdateRouteStats();
        }

        /// <summary>
        /// A route update can change stats, waypoint profiles and optimizability, so all three are
        /// refreshed.
        /// </summary>
        private void HandleActiveRouteDataUpdated()
        {
            this.UpdateRouteStats();
            this.UpdateRouteActivityProfileToolBar();
            this.UpdateOptimizeButton();
        }

        /// <summary>
        /// Adds widths plus left and right margins of every check box and button as if on one row.
        /// Example: two check boxes 80 wide and five buttons 75 wide, all with margins 3+3, give
        /// 2*86 + 5*81 = 577; a 500-pixel layout is narrower, so the check boxes wrap.
        /// </summary>
        private void HandleBottomLayoutResize(object sender, EventArgs e)
        {
            //
            //   Figure out how big our controls would take assuming no wrapping
            //
            int lTotalLength = 0;
            foreach (Control lControl in this.mCheckboxLayout.Controls)
            {
                lTotalLength += lControl.Margin.Left + lControl.Margin.Right + lControl.Width;
            }

            foreach (Control lControl in this.mButtonLayout.Controls)
            {
                lTotalLength += lControl.Margin.Left + lControl.Margin.Right + lControl.Width;
            }
            //
            //   if too big - wrap contents
            //
            this.mCheckboxLayout.WrapContents = this.mBottomLayout.Width < lTotalLength;
        }

        private void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs)
        {
            this.MapProductChanged();
        }

        private void HandleAdvancedViewChanged()
        {
            this.UpdateRouteStats();
        }

        private void HandleSummaryClicked(object sender, EventArgs e)
        {
            // Leaving the sub-selection returns the stats to the whole route.
            Module1.GetActiveDataManager().ClearRouteSubSelection();
        }
    }
}
