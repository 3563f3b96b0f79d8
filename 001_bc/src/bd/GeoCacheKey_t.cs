/*
 * Cache key for a geocache entry in the folder data list. It holds display values in private
 * fields and exposes several through getters; Location, PlacedBy, CacheName and FoundStatus are
 * virtual so a subclass can replace them. Tag is not stored: on every read it looks up the
 * waypoint for the inherited mKey and returns that waypoint's GeoCache.
 */
namespace bd {

  internal class GeoCacheKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables

    private string mDisplayName;
    private string mCacheType;
    private int mContainerIndex;
    private string mLocation;
    private string mPlacedBy;
    private string mCacheName;
    private int mLatitude;
    private int mLongitude;
    private string mFoundStatus;
    private float mDifficulty;
    private float mTerrain;
    private float mAwesomeness;
    private float mSize;

    #endregion

    #region member functions

    public override string DisplayName {
      get {
        return mDisplayName;
      }
    }

    public override object Tag {
      get {
        return bc.WaypointTag_t.Waypoint(mKey).GeoCache;
      }
    }

    /// <summary>
    /// Nothing happens when the cache drops this key. The overlay key JovlKey_t, by contrast,
    /// unregisters its progress item here.
    /// </summary>
    public override void RemovedFromCache()
    {

    }
    
    public string CacheType {
      get {
        return mCacheType;
      }
    }

    public int ContainerIndex {
      get {
        return mContainerIndex;
      }
    }
    
    public virtual string Location {
      get {
        return mLocation;
      }
    }
    
    public virtual string PlacedBy {
      get {
        return mPlacedBy;
      }
    }
    
    public virtual string CacheName {
      get {
        return mCacheName;
      }
    }
    
    public virtual string FoundStatus {
      get {
        return mFoundStatus;
      }
    }

    public float Difficulty {
      get {
        return mDifficulty;
      }
    }
    
    public float Terrain {
      get {
        return mTerrain;
      }
    }

    public float Awesomeness {
      get {
        return mAwesomeness;
      }
    }

    #endregion
  }

}
