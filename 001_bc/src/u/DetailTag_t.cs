/*
 * Holds one detail level value that is set at construction and read back through the DetailLevel
 * property.
 */
using System.Windows.Forms;

namespace u
{
    class DetailTag_t
    {
        private gcs.DetailLevel_t mDetailLevel;

        public DetailTag_t(gcs.DetailLevel_t aDetailLevel)
        {
            mDetailLevel = aDetailLevel;
        }

        public gcs.DetailLevel_t DetailLevel
        {
            get
            {
                return mDetailLevel;
            }
        }
    }
}
