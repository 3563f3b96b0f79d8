/*
 * Pairs a detail-level number with a name converted from a native string when constructed;
 * ToString returns the name for display, while DetailLevel gives the number back.
 */
namespace az
{
    unsafe class DetailLevelTag_t
    {
        private int mDetailLevel;
        private string mName;

        public unsafe DetailLevelTag_t(int aDetailLevel, std.gh *aName)
        {
            mDetailLevel = aDetailLevel;
            mName = Module1.ToManagedStringOrNull(aName);
        }

        public int DetailLevel
        {
            get
            {
                return mDetailLevel;
            }
        }

        public override string ToString()
        {
            return mName;
        }

    } // DetailLevelTag_t
} // az
