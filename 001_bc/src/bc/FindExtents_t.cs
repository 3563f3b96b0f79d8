using clr;
using NativeInterop;

namespace bc
{
   class FindExtents_t : Singleton_t<FindExtents_t>
   {
      private unsafe FindExtentsImpl_t * mImpl;

      /// <summary>
      /// Made once by Singleton_t: the native find extents are made around the events object that
      /// Events hands out.
      /// </summary>
      private unsafe FindExtents_t()
      {
         mImpl = Module1.CreateFindExtentsImpl(new FindExtentsEventsImpl_t());
      }

      /// <summary>
      /// Events come from the native implementation each time they are requested; nothing is cached
      /// on the managed side.
      /// </summary>
      public unsafe FindExtentsEvents_t Events()
      {
         return Module1.GetFindExtentsEvents(mImpl);
      }
   }
}
