/*
 * Wraps a single DetailLevel_t value, set once in the constructor and then exposed read-only
 * through the DetailLevel property.
 */
using gcs;

namespace bx
{
    class DetailTag_t
    {
        private DetailLevel_t mDetailLevel;

        public DetailTag_t( DetailLevel_t aDetailLevel )
        {
            mDetailLevel = aDetailLevel;
        }
        
        public DetailLevel_t DetailLevel
        {
            get
            {
                return( mDetailLevel );
            }
        }
    }
}
