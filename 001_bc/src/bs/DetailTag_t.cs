/*
 * Carries one gcs detail level for a UI item. The value is fixed at construction and the property
 * returns it unchanged.
 */
using gcs;

namespace bs
{
    internal class DetailTag_t
    {
        private DetailLevel_t mDetailLevel;
        public DetailTag_t(gcs.DetailLevel_t aDetailLevel)
        {
            mDetailLevel = aDetailLevel;
        }

        public DetailLevel_t DetailLevel
        {
            get
            {
                var ret_ = mDetailLevel;
                return ret_;
            }
        }
    }
}
