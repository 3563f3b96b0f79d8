/*
 * Immutable holder of one DetailLevel_t, set by the constructor and read through DetailLevel.
 */
#region

using gcs;

#endregion

namespace cl;

internal class DetailTag_t
{
	private DetailLevel_t mDetailLevel;

	public DetailLevel_t DetailLevel => mDetailLevel;

	public DetailTag_t(DetailLevel_t aDetailLevel)
	{
		mDetailLevel = aDetailLevel;
	}
}
