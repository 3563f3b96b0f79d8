/*
 * Publishes FindExtentsChanged: OnFindExtentsChanged calls the virtual raiser, which copies the
 * delegate to a local so it cannot turn null between the check and the call.
 */
namespace bc
{
   internal class FindExtentsEventsImpl_t : FindExtentsEvents_t
   {
      public virtual event FindExtentsChangedHandler_t FindExtentsChanged;

      public FindExtentsEventsImpl_t()
      {
      }

      protected virtual void RaiseFindExtentsChanged()
      {
         FindExtentsChangedHandler_t handler = FindExtentsChanged;
         if ( handler != null )
         {
            handler();
         }
      }

      public void OnFindExtentsChanged()
      {
         RaiseFindExtentsChanged();
      }
   }
}
