/*
 * Pairs a cache type number, cast from uint to int, with a name that ToString returns.
 */
using ClrWrapper;

namespace co
{
	class CacheTypeComboBoxItem_t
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
			return(mName);
		}
	}
}
