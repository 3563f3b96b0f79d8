/*
 * Wraps one detail level value, fixed at construction and exposed through a read-only property.
 */
using ClrWrapper;

namespace bo
{
	class DetailTag_t
	{
		gcs.DetailLevel_t mDetailLevel;
		public DetailTag_t(gcs.DetailLevel_t aDetailLevel)
		{
			mDetailLevel = aDetailLevel;
		}
		public gcs.DetailLevel_t DetailLevel
		{
			get {
				return(mDetailLevel);
			}
		}
	}
}
