/*
 * Pairs a detail level number with a name converted from a native string.
 */
namespace da
{
    class DetailLevelTag_t
    {
        private int mDetailLevel;
        private string mName;

        /// <summary>
        /// The name is converted once here, so aName only needs to be valid during this call.
        /// </summary>
        public unsafe DetailLevelTag_t(int aDetailLevel, std.fu* aName)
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
            string name = mName;
            return name;
        }

    }
    
}
