/*
 * Pairs a display name with a bc.MapBirdsEyeDisplayType_t value; anything that formats the object
 * as text shows only the name, while DisplayType returns the paired value.
 */
namespace MapDisplay
{
   class MapBirdsEyeDisplayTypeTag_t
   {
      public string mName;
      public bc.MapBirdsEyeDisplayType_t mDisplayType;

      public MapBirdsEyeDisplayTypeTag_t(string aName, bc.MapBirdsEyeDisplayType_t aDisplayType)
      {
         mName = aName;
         mDisplayType = aDisplayType;
      }

      /// <summary>
      /// Returns only mName, so the display type never appears in the text.
      /// </summary>
      public override string ToString()
      {
         return mName;
      }
      // Allow access to the DisplayType for this choice.
      public bc.MapBirdsEyeDisplayType_t DisplayType { get { return mDisplayType; } }
   }
}
