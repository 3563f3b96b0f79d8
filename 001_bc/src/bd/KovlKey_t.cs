/*
 * Cache key whose Tag resolves the inherited mKey through KmlOverlayTag_t.Overlay on each read.
 * Getters expose draw order, image count, highest resolution and maximum file size. Removal from
 * the cache needs no cleanup.
 */
namespace bd {

  internal class KovlKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables
        
    private int mDrawOrder;
    private int mImageCount;
    private long mHighestResolution;
    private long mMaxFileSize;

    #endregion

    public override object Tag {
      get {
        return bc.KmlOverlayTag_t.Overlay(mKey);
      }
    }

    public override void RemovedFromCache()
    {

    }

    #region member functions

    public int DrawOrder {
      get {
        return mDrawOrder;
      }
    }
    
    public int ImageCount {
      get {
        return mImageCount;
      }
    }
    
    public long HighestResolution {
      get {
        return mHighestResolution;
      }
    }
    
    public long MaxFileSize {
      get {
        return mMaxFileSize;
      }
    }

    #endregion

  }

}
