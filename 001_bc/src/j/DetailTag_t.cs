/*
 * Wraps one detail level that is set at construction and exposed read-only.
 */
using gcs;

namespace j
{
  class DetailTag_t
  {
    private DetailLevel_t mDetailLevel;

    public DetailTag_t(DetailLevel_t aDetailLevel)
    {
      mDetailLevel = aDetailLevel;
    }

    public DetailLevel_t DetailLevel
    {
      get { return mDetailLevel; }
    }

  }


}
