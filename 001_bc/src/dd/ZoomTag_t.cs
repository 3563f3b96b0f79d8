/*
 * Pairs a zoom level with a display name copied from a native string; ToString returns the name.
 */
using clr;
using std;

namespace dd
{
   class ZoomTag_t
   {
   private uint mZoomLevel;
   private string mName;
   public unsafe ZoomTag_t(uint aZoomLevel, ha* aName)
   {
   mZoomLevel = aZoomLevel;
   mName = Module1.ToManagedStringOrNull(aName);
   }
   public uint ZoomLevel
   {
   get {
      return mZoomLevel;
      }
   }
   public override string ToString()
   {
   return mName;
   }
   }
}
