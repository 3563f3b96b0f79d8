/*
 * Cache key for an overlay entry. Tag resolves the inherited mKey through JnxOverlayTag_t.Overlay
 * on each read. Ordering and equality extend the base comparison with provider, area, draw order
 * and download status. Removal from the cache releases the key's progress item.
 */
namespace bd {

  internal class JovlKey_t : bc.FolderDataListCache_t.KeyTag_t {

    #region member variables
        
    private string mDownloadStatusString;
    private string mProviderName;
    private int mDrawOrder;
    private double mArea;
    private clr.aae mTime;

    private bc.ProgressSubItem_t  mProgressItem;

    #endregion

    public override object Tag {
      get {
        return bc.JnxOverlayTag_t.Overlay(mKey);
      }
    }

    public override void RemovedFromCache()
    {
      // The field is copied to a local, then unregistered and cleared, so a second call finds null
      // and does nothing.
      bc.ProgressSubItem_t lProgressItem = mProgressItem;
      if (lProgressItem != null) {
        lProgressItem.Unregister();
        mProgressItem = null;
      }
    }

    #region member functions
        
    public string DownloadStatusString {
      get {
        return mDownloadStatusString;
      }
    }
        
    public string ProviderName {
      get {
        return mProviderName;
      }
    }

    public int DrawOrder {
      get {
        return mDrawOrder;
      }
    }

    public double Area {
      get {
        return mArea;
      }
    }

    /// <summary>
    /// The base ordering decides first. Only when the base ties and the other key is also a
    /// JovlKey_t do the extra fields break the tie; otherwise the base result, even 0, is returned.
    /// </summary>
    public override int CompareTo(bc.FolderDataListCache_t.KeyTag_t aOther)
    {
      int lOrdering;
      JovlKey_t lOther = aOther as JovlKey_t;

      lOrdering = base.CompareTo(aOther);
      if (lOrdering == 0 && lOther != null) {
  
        lOrdering = mProviderName.CompareTo(lOther.mProviderName);
        if (lOrdering != 0) {
          return lOrdering;
        }

        // The smaller area sorts first: with the same base and provider, areas 2.0 and 5.0 give
        // -1. Both tests are strict, so a NaN area ties and falls through to draw order.
        double lOtherArea = lOther.mArea;
        double lMyArea = mArea;
        if (lMyArea < lOtherArea) {
          lOrdering = -1;
          return lOrdering;
        }
        if (lOtherArea < lMyArea) {
          lOrdering = 1;
          return lOrdering;
        }

        int lOtherDrawOrder = lOther.mDrawOrder;
        int lMyDrawOrder = mDrawOrder;
        if (lMyDrawOrder < lOtherDrawOrder) {
          lOrdering = -1;
          return lOrdering;
        }
        if (lOtherDrawOrder < lMyDrawOrder) {
          lOrdering = 1;
          return lOrdering;
        }

        string lOtherStatus = lOther.mDownloadStatusString;
        return mDownloadStatusString.CompareTo(lOtherStatus);
      }

      return lOrdering;
    }

    /// <summary>
    /// Two JovlKey_t objects are equal when every field CompareTo checks ties. Any other object
    /// falls back to the base Equals.
    /// </summary>
    public override bool Equals(object aOther)
    {
      JovlKey_t lOther = aOther as JovlKey_t;
      if (lOther == null) {
        return base.Equals(aOther);
      }
      return (CompareTo(lOther) == 0);
    }

    #endregion

  }

}
