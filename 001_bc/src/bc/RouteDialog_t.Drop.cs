/*
 * Lets the route dialog take its start or end waypoint by drag and drop, then builds the route
 * from the two ends. HandleDragDrop stores the waypoint's id, a natively allocated copy of its
 * position, its name and the source display group in that end's SourceInfo_t. It then swaps the
 * drop hints and search controls for the name label and a clear button. SetGoButtonEnabled is
 * called last so the Go button reflects the filled end, and CreateRoute later reads the two stored
 * ids.
 */
using System;
using System.Windows.Forms;

namespace bc
{
   internal unsafe partial class RouteDialog_t
   {
      /// <summary>
      /// A waypoint dropped on an empty end (from a data list, or a find result made into a
      /// waypoint) fills that end: its name shows in place of the drag hints and search box.
      /// </summary>
      private void HandleDragDrop ( object aSender , DragEventArgs aArgs )
         {
         // Any sender other than the start panel is treated as the end panel.
         bool lStart = aSender == mStartPointPanel ;
         SourceInfo_t lInfo = lStart ? mStartWaypointInfo : mEndWaypointInfo ;
         // An end that already holds a waypoint ignores further drops.
         if ( lInfo . mWaypointId . Get () != null )
            return ;

         WaypointTag_t lWaypoint = null ;
         Guid lSourceGroupId = Guid . Empty ;
         if ( aArgs . Data . GetDataPresent ( typeof ( DisplayGroupDataDragDrop_t ) ) )
            {
            DisplayGroupDataDragDrop_t lData = ( DisplayGroupDataDragDrop_t ) aArgs . Data . GetData ( typeof ( DisplayGroupDataDragDrop_t ) ) ;
            lSourceGroupId = lData . DisplayGroupId ;
            // The first key that is a waypoint, geocache or geotagged photo wins. Keys of other
            // types are skipped, and a list with none of these leaves lWaypoint null.
            foreach ( UserDataKey_t lKey in lData . UserDataList )
               {
               if ( lKey . Type == UserDataKey_t . Type_t . eWaypoint
               ||   lKey . Type == UserDataKey_t . Type_t . eGeoCache
               ||   lKey . Type == UserDataKey_t . Type_t . eGeotaggedPhoto )
                  {
                  lWaypoint = WaypointTag_t . Waypoint ( lKey . Name ) ;
                  break ;
                  }
               }
            }
         else if ( aArgs . Data . GetDataPresent ( typeof ( FindResult_t ) ) )
            {
            FindResult_t lResult = aArgs . Data . GetData ( typeof ( FindResult_t ) ) as FindResult_t ;
            // Trail results are turned away; any other find result becomes a new waypoint.
            if ( lResult != null && ! ( lResult is TrailResult_t ) )
               lWaypoint = Module1 . CreateWaypointFromFindResult ( lResult ) ;
            }
         // Unsupported data, or a list without a usable key, ends the drop with nothing changed.
         if ( lWaypoint == null )
            return ;

         // The id is copied rather than shared, and Reset hands the copy to mWaypointId.
         lInfo . mWaypointId . Reset ( Module1 . CopyWaypointId ( lWaypoint . Id ) ) ;
         // The position is copied into memory from Module1.@new, so this end holds its own native
         // position, which is handed to mWaypointPosition.
         geo . Position_t * lPosition = ( geo . Position_t * ) Module1 . @new ( ( uint ) sizeof ( geo . Position_t ) ) ;
         * lPosition = * lWaypoint . Position . NativePosition ;
         lInfo . mWaypointPosition . Reset ( lPosition ) ;
         lInfo . mBackupWaypointName = lWaypoint . Name ;
         lInfo . mWaypointSourceDisplayGroupId = lSourceGroupId ;

         Label lLabel = lStart ? mStartWaypointLabel : mEndWaypointLabel ;
         lLabel . Text = lWaypoint . Name ;
         lLabel . Visible = true ;
         ( lStart ? mClearStartButton : mClearEndButton ) . Visible = true ;
         ( lStart ? mStartFlagBox : mEndFlagBox ) . Visible = false ;
         ( lStart ? mDragStartTitleLabel : mDragEndTitleLabel ) . Visible = false ;
         ( lStart ? mDragStartBottomLabel : mDragEndBottomLabel ) . Visible = false ;
         ( lStart ? mSearchStartTextBox : mSearchEndTextBox ) . Visible = false ;
         ( lStart ? mClearSearchStartTextButton : mClearSearchEndTextButton ) . Visible = false ;
         // Called after the end is filled, so the Go button takes the new state into account.
         SetGoButtonEnabled () ;
         }

      /// <summary>
      /// The route from the start to the end waypoint, for the activity picked, in aDest.
      /// </summary>
      private void CreateRoute ( DisplayGroup_t aDest )
         {
         // The stored ids of both ends and the activity profile chosen on the toolbar go to
         // Module1, which places the route in aDest.
         Module1 . CreateRouteBetweenWaypoints ( mStartWaypointInfo . mWaypointId . Get () ,
                                                 mEndWaypointInfo . mWaypointId . Get () ,
                                                 mActivityProfilesToolBar . SelectedActivityProfileId ,
                                                 aDest ) ;
         }
   }
}
