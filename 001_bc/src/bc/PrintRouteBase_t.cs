/*
 * Route-specific print section on top of the paging base: it keeps the route and its description,
 * does nothing on refresh, and chains disposal to the base.
 */
namespace bc
   {
   internal abstract partial class PrintRouteBase_t : PrintRouteTrackBase_t
      {
      private void DisposeManagedResources()
         {}

      protected override void OnRefresh()
         {}

      /// <summary>
      /// The base Dispose runs in finally, so its cleanup happens even if this class's own step
      /// throws.
      /// </summary>
      protected override void Dispose(bool aDisposing)
         {
         if (aDisposing)
            {
            try
               {
               this.DisposeManagedResources();
               }
            finally
               {
               base.Dispose(true);
               }
            }
         else
            {
            base.Dispose(false);
            }
         }

      protected RouteIntf_t mRouteTag;

      protected string mRouteDescription;
      }
   }
