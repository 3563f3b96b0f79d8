/*
 * Pairs a detail level number with a display name.
 */
namespace aw
{
   class DetailLevelTag_t
   {
      private int mDetailLevel;
      private string mName;

      public unsafe DetailLevelTag_t(int aDetailLevel, std.ft * aName)
      {
         mDetailLevel = aDetailLevel;
         // The name is converted through Module1.rsp once, here, and ToString returns it in place
         // of the level.
         mName = Module1.rsp(aName);
      }

      public int DetailLevel
      {
         get { return mDetailLevel; }
      }

      public override string ToString()
      {
         return mName;
      }
   }
}
