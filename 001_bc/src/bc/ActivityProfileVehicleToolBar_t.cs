/*
 * Toolbar whose drop-down lists the high-level profiles; a click or SetVehicle selects an entry,
 * and profile add, remove and update events are ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using pro;

namespace bc {
internal class ActivityProfileVehicleToolBar_t : ActivityProfilesToolBar_t {
   public ActivityProfileVehicleToolBar_t() : base() {
      try {
         FillProfileDropDown();
         // Starts on id 1 until SetVehicle is called.
         SetSystemActivityProfileSelection( 1 );
      } finally {
      }
   }

   public void SetVehicle( ProfileVehicleType_t aVehicle ){
      // The vehicle type's numeric value is used directly as the profile id to select.
      SetSystemActivityProfileSelection( (int)aVehicle );
   }

   protected override void OnSizeChanged( EventArgs e ) {
      base.OnSizeChanged( e );
      Size sz = this.Size;
      // Keeps the drop-down items 2 pixels narrower than the toolbar as it resizes.
      mToolStripDropDown.ItemWidth = sz.Width - 2;
   }

   protected override void HandleActivityProfileAdded( int aProfileId ){
      // No-Op
   }

   protected override void HandleActivityProfileRemoved( int aProfileId ){
      // No-Op
   }
   protected override void HandleActivityProfileUpdated( int aProfileId ){
      // No-Op
   }

   protected override void HandleActivityClicked( object sender, EventArgs e ){
      SetUserActivityProfileSelection( ClickedProfileId( sender ) );
   }

   protected override void FillProfileDropDown(){
      Module1.PopulateHighLevelProfileDropDown( mToolStripDropDown, new EventHandler( HandleActivityClicked ) );
   }
}
}
