/*
 * Cache key for a track entry. Tag resolves the inherited mKey through TrackTag_t.Track on every
 * read. Getters expose point count, description, length, area, average speed and colour from
 * private fields. The removal hook does nothing.
 */
namespace bd {

  internal class TrackKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables

    private string mDescription;
    private uint mPointCount;
    private clr.aae mStartTime;
    private clr.jy mElapsedTime;
    private double mLength;
    private double mArea;
    private double mAvgSpeed;
    private global::gdb.Color_t mColor;

    #endregion

    /// <summary>
    /// The track is looked up afresh on each read, so Tag follows whatever the lookup returns for
    /// mKey at that moment.
    /// </summary>
    public override object Tag {
      get {
        return bc.TrackTag_t.Track(mKey);
      }
    }

    public override void RemovedFromCache()
    {

    }

    #region member functions

    public uint PointCount {
      get {
        return mPointCount;
      }
    }

    public string  Description {
      get {
        return mDescription;
      }
    }

    public double Length {
      get {
        return mLength;
      }
    }
    
    public double Area {
      get {
        return mArea;
      }
    }
    
    public double AvgSpeed {
      get {
        return mAvgSpeed;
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
