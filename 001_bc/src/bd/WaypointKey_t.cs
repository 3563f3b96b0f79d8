/*
 * Cache key for a waypoint entry. Tag resolves the inherited mKey through WaypointTag_t.Waypoint
 * on each read; GeoCacheKey_t uses the same lookup and then takes the result's GeoCache. Getters
 * expose description and categories, and removal needs no cleanup.
 */
namespace bd {

  internal class WaypointKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables

    private string mDescription;
    private int mLatitude;
    private int mLongitude;
    private clr.aqh mElevation;
    private clr.aqh mDepth;
    private clr.aqh mProximity;
    private clr.aqh mTemperature;
    private global::gdb.DisplayMode_t mDisplayMode;
    private clr.aae mModifiedTime;
    private clr.aae mCreationTime;
    private string mCategories;

    #endregion

    #region member functions

    public override object Tag {
      get {
        return bc.WaypointTag_t.Waypoint(mKey);
      }
    }

    public override void RemovedFromCache ()
    {

    }
    
    public string Description {
      get {
        return mDescription;
      }
    }

    public string Categories {
      get {
        return mCategories;
      }
    }

    #endregion

  }

}
