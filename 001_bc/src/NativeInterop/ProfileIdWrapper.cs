/*
 * Holds a profile id and converts implicitly back to its int value.
 */
namespace NativeInterop {
   internal struct ProfileIdWrapper
   {
      private int mValue;

      public ProfileIdWrapper( int aValue )
      {
         mValue = aValue;
      }

      public static implicit operator int( ProfileIdWrapper aWrapper )
      {
         return aWrapper.mValue;
      }
   }
}
