/*
 * Holds a gcs.DetailLevel_t given at construction and exposes it read-only.
 */
namespace q
{
	internal class DetailTag_t
	{
		gcs.DetailLevel_t mDetailLevel;

		public DetailTag_t( gcs.DetailLevel_t aDetailLevel )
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
