/*
 * Cache key for a route entry. Tag resolves the inherited mKey through RouteTag_t.Route on every
 * read instead of holding the route. Getters expose profile name, description, length, bearing,
 * via-point count and colour as stored in private fields.
 */
namespace bd {

  internal class RouteKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables

    private string mDescription;
    private string mProfileName;
    private double mLength;
    private clr.jy mTime;
    private double mBearingDegrees;
    private uint mViaPointCount;
    private global::gdb.Color_t mColor;

    #endregion

    #region member functions

    public override object Tag {
      get {
        return bc.RouteTag_t.Route(mKey);
      }
    }

    /// <summary>
    /// Routes need no action on removal; compare JovlKey_t, which unregisters a progress item.
    /// </summary>
    public override void RemovedFromCache()
    {

    }
    
    public string ProfileName {
      get {
        return mProfileName;  
      } 
    }
    
    public string Description {
      get {
        return mDescription;
      }
    }
    
    public double Length {
      get {
        return mLength;
      }
    }
    
    public double BearingDegrees {
      get {
        return mBearingDegrees;
      }
    }
    
    public uint ViaPointCount {
      get {
        return mViaPointCount;
      }
    }
    
    public global::gdb.Color_t Color {
      get {
        return mColor;
      }
    }

    #endregion

  }

}
