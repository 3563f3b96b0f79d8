using System.Windows.Forms;

namespace bc
{
   internal unsafe partial class RouteDialog_t
   {
      /// <summary>
      /// The route is made in the group selected when the dialog opens, when that group takes
      /// new data; otherwise in All Data. aUseUserSettings: the dialog was opened on its own (not
      /// by the user), so its "don't show again" box is stored when it closes.
      /// </summary>
      public RouteDialog_t ( Form aOwner , bool aUseUserSettings ) : base ( aOwner )
         {
         mStartWaypointInfo = new SourceInfo_t () ;
         mEndWaypointInfo = new SourceInfo_t () ;
         InitializeComponent () ;
         mUseUserSettings = aUseUserSettings ;
         DisplayGroup_t lGroup = Module1 . GetSelection () . SelectedDisplayGroup () ;
         if ( lGroup != null && lGroup . CanCreateData )
            mTargetDisplayGroupId = lGroup . Id ;
         SetGoButtonEnabled () ;
         }
   }
}
