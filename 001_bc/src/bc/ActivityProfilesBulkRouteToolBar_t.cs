/*
 * Toolbar that shows and sets the activity profile shared by a list of routes.
 * DisplayActivityProfile stores the list, subscribes to the database's transaction-complete event
 * and selects the routes' current profile. HideActivityProfile, which also runs on dispose, clears
 * the list and unsubscribes. While a non-empty list is shown, profile edits refresh the drop-down
 * and a pick is written to every route.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc {
internal partial class ActivityProfilesBulkRouteToolBar_t : ActivityProfilesToolBar_t {
   private IList<UserDataKey_t> mRoutes;

   public unsafe void DisplayActivityProfile( IList<UserDataKey_t> aRoutes ){
      mRoutes = aRoutes;
      // Must be paired with HideActivityProfile; removing a new delegate there works because
      // delegates to the same method on the same instance compare equal.
      Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t( HandleTransactionComplete );
      FillProfileDropDown();
      SetSystemActivityProfileSelection( ProfileSelection() );
   }

   public unsafe void HideActivityProfile(){
      if ( mRoutes != null ) {
         mRoutes = null;
      }
      Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t( HandleTransactionComplete );
   }

   protected override void HandleActivityProfileAdded( int aProfileId ){
      // With no routes shown, the drop-down is left as it is.
      if ( mRoutes != null && mRoutes.Count > 0 ) {
         UpdateProfileDropDown();
      }
   }

   protected override void HandleActivityProfileRemoved( int aProfileId ){
      if ( mRoutes != null && mRoutes.Count > 0 ) {
         UpdateProfileDropDown();
      }
   }

   protected override void HandleActivityProfileUpdated( int aProfileId ){
      if ( mRoutes != null && mRoutes.Count > 0 ) {
         UpdateProfileDropDown();
      }
   }

   /// <summary>
   /// A pick the handlers let through is given to every route shown.
   /// </summary>
   protected override void HandleActivityClicked( object sender, EventArgs e ){
      SetUserActivityProfileSelection( ClickedProfileId( sender ) );
      if ( mRoutes != null && mRoutes.Count > 0 ) {
         Module1.SetRoutesActivityProfile( mRoutes, mWorkingProfileId );
      }
   }

   protected override void FillProfileDropDown(){
      Module1.PopulateActivityProfileDropDown( mToolStripDropDown, new EventHandler( HandleActivityClicked ) );
   }

   private unsafe void HandleTransactionComplete( Standard.TableChanges* aTableChanges ){
      if ( mRoutes != null ) {
         int sel = ProfileSelection();
         // The selection is redone only when the transaction changed the profile-membership table;
         // other changes leave it alone.
         if ( aTableChanges->mActivityProfileDatabaseObjectMembershipsTableChanged ) {
            SetSystemActivityProfileSelection( sel );
         }
      }
   }

   /// <summary>
   /// The profile the shown routes share, as the route store reports it for the list.
   /// </summary>
   private int ProfileSelection(){
      return Module1.GetRoutesActivityProfile( mRoutes );
   }

   private void ReleaseToolBar(){
      HideActivityProfile();
   }

   protected override void Dispose( Boolean aDisposing ) {
      if ( aDisposing ) {
         try {
            // Inside try so that the base dispose still runs if releasing the toolbar throws.
            ReleaseToolBar();
         } finally {
            base.Dispose( true );
         }
      } else {
         base.Dispose( false );
      }
   }
}
}
