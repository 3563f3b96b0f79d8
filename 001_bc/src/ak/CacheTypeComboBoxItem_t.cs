/*
 * Pairs a numeric cache type with a display name. ToString returns only the name, so anything that
 * shows the item as text shows the name rather than the number.
 */
using System;

namespace ak
{
    class CacheTypeComboBoxItem_t
    {
        #region ------------------------------- Public Data ----------------------------------
        public int mOpenCacheType = 0;
        public String mName = "";
        #endregion ---------------------------- Public Data -------------------------------

        public CacheTypeComboBoxItem_t(uint aCacheType, string aCacheTypeName)
        {
            // In an unchecked context, uint values above int.MaxValue wrap to negative; for
            // example, 4294967295 becomes -1.
            mOpenCacheType = (int)aCacheType;
            mName = aCacheTypeName;
        }
        public override string ToString()
        {
            return mName;
        }
    }
}
