/*
 * Options panel for activity profiles: a profile toolbar over two tabs, General with display
 * feature settings and Routing with automatic-route options. Two flags, set by the routing panel's
 * events, track the edits; KeepEdits writes the flagged parts for one profile id and clears each
 * flag. Edits are written for the toolbar's selection when the options are applied, or for the
 * previously shown profile when the toolbar switches. A reset from the display panel reloads the
 * routing preferences.
 */
using System;
using System.Windows.Forms;
using win;
namespace bc {
internal partial class ActivityProfilesOptionsPanel_t : OptionPanel_t {
   private ActivityProfilesOptionsToolBar_t mActivityProfilesEditToolBar;
   private TabControl mTabControl;
   private TabPage mGeneralTabPage;
   private DisplayFeatureSettingsPanel_t mDisplayFeatureSettingsPanel;
   private TabPage mRouteTabPage;
   private AutoRouteOptionsPanel_t mAutoRoutePanel;
   private bool mRouteOptionsChanged = false;
   private bool mProfileOptionsChanged = false;
   private int mShownProfileId;
   /// <summary>
   /// Title and description are fixed, whatever profile is shown.
   /// </summary>
   public override string Text { get { return "Activity Profiles"; } }
   public override string Description { get { return "Activity Profiles"; } }

   public ActivityProfilesOptionsPanel_t( UnitsOptionsBroadcastIntf_t aUnitsOptionsBroadcaster, int aProfileId ) : base() {
      try {
         InitializeComponent( aUnitsOptionsBroadcaster, aProfileId );
      } finally {
      }
   }

   public unsafe ActivityProfilesOptionsPanel_t( UnitsOptionsBroadcastIntf_t aUnitsOptionsBroadcaster ) : base() {
      try {
         // Opens on the profile the application controller currently has selected.
         int selectedProfileId = Module1.SelectedProfileId( Module1.TheAppController() );
         InitializeComponent( aUnitsOptionsBroadcaster, selectedProfileId );
      } finally {
      }
   }

   /// <summary>
   /// Builds the profile toolbar over two tabs: the profile's display settings and its routing
   /// preferences, both opened on aProfileId.
   /// </summary>
   private unsafe void InitializeComponent( UnitsOptionsBroadcastIntf_t aUnitsOptionsBroadcaster, int aProfileId ) {
      mActivityProfilesEditToolBar = new ActivityProfilesOptionsToolBar_t();
      mTabControl = new TabControl();
      mGeneralTabPage = new TabPage();
      mDisplayFeatureSettingsPanel = new DisplayFeatureSettingsPanel_t();
      mRouteTabPage = new TabPage();
      mAutoRoutePanel = new AutoRouteOptionsPanel_t();
      SuspendLayout();
      mActivityProfilesEditToolBar.Dock = DockStyle.Top;
      mActivityProfilesEditToolBar.Name = "mActivityProfilesEditToolBar";
      mTabControl.Dock = DockStyle.Fill;
      mTabControl.Name = "mTabControl";
      mTabControl.TabPages.Add( mGeneralTabPage );
      mTabControl.TabPages.Add( mRouteTabPage );
      mGeneralTabPage.Name = "mGeneralTabPage";
      mGeneralTabPage.Text = "General";
      mGeneralTabPage.Controls.Add( mDisplayFeatureSettingsPanel );
      mDisplayFeatureSettingsPanel.Dock = DockStyle.Fill;
      mDisplayFeatureSettingsPanel.ChangeCurrentProfile( aProfileId );
      mDisplayFeatureSettingsPanel.ProfileReset += new DisplayFeatureSettingsPanel_t.DisplayFeatureSettingsHandler_t( HandleProfileReset );
      mRouteTabPage.Name = "mRouteTabPage";
      mRouteTabPage.Text = "Routing";
      mRouteTabPage.Controls.Add( mAutoRoutePanel );
      mAutoRoutePanel.Dock = DockStyle.Fill;
      mAutoRoutePanel.ChangeRoutePreferences( Module1.GetProfileRouteCalculationData( Module1.TheAppController(), aProfileId ) );
      mAutoRoutePanel.ShowAvoidancesToolStrip = Module1.GetUserSettings().AreaAvoidancesToolStripVisible;
      mAutoRoutePanel.OptionsChanged += new AutoRouteOptionsPanel_t.OptionsChangedHandler_t( HandleRouteOptionsChanged );
      mAutoRoutePanel.ProfileOptionsChanged += new EventHandler( HandleProfileOptionsChanged );
      mShownProfileId = aProfileId;
      mActivityProfilesEditToolBar.StartOn( aProfileId );
      mActivityProfilesEditToolBar.SelectedProfileChanged += new ActivityProfileChangedHandler_t( HandleSelectedProfileChanged );
      Controls.Add( mTabControl );
      Controls.Add( mActivityProfilesEditToolBar );
      Name = "ActivityProfilesOptionsPanel_t";
      Dock = DockStyle.Fill;
      ResumeLayout( false );
      PerformLayout();
   }

   public void SelectRoutingTab(){
      mTabControl.SelectTab( mRouteTabPage );
   }

   /// <summary>
   /// Applies the edits to the profile picked in the toolbar: the avoidance display options, then
   /// the routing preferences the routing panel edited.
   /// </summary>
   public override unsafe void UpdateAppOptions( ApplicationOptions_t aOptions, System.ComponentModel.CancelEventArgs e ){
      KeepEdits( mActivityProfilesEditToolBar.SelectedActivityProfileId );
   }

   private unsafe void KeepEdits( int profileId ){
      // Display options are written first, then route calculation data; each flag is cleared only
      // after its part is written, so an exception leaves it set for the next attempt.
      if ( mProfileOptionsChanged ) {
         UpdateProfileOptions( ref profileId );
         mProfileOptionsChanged = false;
      }
      if ( mRouteOptionsChanged ) {
         Module1.SaveProfileRouteCalculationData( Module1.TheAppController(), profileId );
         mRouteOptionsChanged = false;
      }
   }

   private void HandleRouteOptionsChanged() {
      mRouteOptionsChanged = true;
   }

   private void HandleProfileOptionsChanged( Object sender, EventArgs aArgs ) {
      mProfileOptionsChanged = true;
   }

   /// <summary>
   /// Another profile picked in the toolbar (by the user, or by the toolbar itself after Add or
   /// Remove): the edits made so far stay with the profile they were made on while it is kept, and
   /// both tabs show the picked profile's settings.
   /// </summary>
   private unsafe void HandleSelectedProfileChanged( int aNewProfileId )
   {
      if ( Module1.ContainsActivityProfile( Module1.GetActivityProfileStore(), mShownProfileId ) ) {
         KeepEdits( mShownProfileId );
      }
      // Cleared even when the old profile is gone, so its edits are dropped rather than applied to
      // the new one.
      mRouteOptionsChanged = false;
      mProfileOptionsChanged = false;
      mShownProfileId = aNewProfileId;
      mDisplayFeatureSettingsPanel.ChangeCurrentProfile( aNewProfileId );
      HandleProfileReset();
   }

   private unsafe void HandleProfileReset()
   {
      // Reads the toolbar's current selection, not mShownProfileId.
      mAutoRoutePanel.ChangeRoutePreferences( Module1.GetProfileRouteCalculationData( Module1.TheAppController(), mActivityProfilesEditToolBar.SelectedActivityProfileId ) );
   }

   private unsafe void UpdateProfileOptions( ref int aProfileId )
   {
      // The toolstrip's visibility is written to user settings rather than to the profile; the map
      // layer is shown or hidden only when the profile has one.
      Module1.GetUserSettings().AreaAvoidancesToolStripVisible = mAutoRoutePanel.ShowAvoidancesToolStrip;
      if ( Module1.MapLayerExists( Module1.TheAppController(), aProfileId ) ) {
         if ( mAutoRoutePanel.ShowAvoidancesOnMap == true ) {
            Module1.ShowAreaAvoidancesLayer( Module1.TheAppController(), aProfileId );
         } else {
            Module1.HideAreaAvoidancesLayer( Module1.TheAppController(), aProfileId );
         }
      }
   }
}
}
