/*
 * A combo box item that keeps a cache type number and shows its name through ToString.
 */
using System;

namespace bp
{
    class CacheTypeComboBoxItem_t
    {
        public int    mOpenCacheType;
        public string mName;
        
        public CacheTypeComboBoxItem_t( uint aCacheType, string aCacheTypeName )
        {
            // The cast from uint to int is unchecked by default, so 4294967295 becomes -1.
            mOpenCacheType = (int)aCacheType;
            mName          = aCacheTypeName;
        }

        public override String ToString()
        {
            return( mName );
        }
    }
}
