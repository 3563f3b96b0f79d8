/*
 * A combo box item that pairs a cache type code, stored as an int, with the name shown as its
 * text.
 */
namespace cp
{
    internal class CacheTypeComboBoxItem_t
    {
        public int mOpenCacheType;
        public string mName;
        public CacheTypeComboBoxItem_t(uint aCacheType, string aCacheTypeName)
        {
            mOpenCacheType = (int)aCacheType;
            mName = aCacheTypeName;
        }

        public override string ToString()
        {
            string ret_ = mName;
            return ret_;
        }
    }
}
