/*
 * Pairs a detail level number with a display name copied into a managed string, which ToString
 * returns.
 */
using clr;
using std;

namespace bl
{
   class DetailLevelTag_t
   {
   private int mDetailLevel;
   private string mName;
   public unsafe DetailLevelTag_t(int aDetailLevel, ha* aName)
   {
   mDetailLevel = aDetailLevel;
   mName = Module1.ToManagedStringOrNull(aName);
   }
   public int DetailLevel
   {
   get {
      return mDetailLevel;
      }
   }
   public override string ToString()
   {
   return mName;
   }
   }
}
