using clr;
using NativeInterop;

namespace bc
{
   class FindExtents_t : Singleton_t<FindExtents_t>
   {
      private unsafe FindExtentsImpl_t * mImpl;

      /// <summary>
      /// Events come from the native implementation each time they are requested; nothing is cached
      /// on the managed side.
      /// </summary>
      public unsafe FindExtentsEvents_t Events()
      {
         return Module1.adat(mImpl);
      }
   }
}
