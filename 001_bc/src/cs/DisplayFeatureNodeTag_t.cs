/*
 * Disposable tag that wraps a clr.cxv holder. DisplayFeature dereferences the holder to a native
 * display-feature pointer on each read. Dispose releases the holder only on the explicit path;
 * Dispose(false) does nothing.
 */
namespace cs {

  internal class DisplayFeatureNodeTag_t : System.IDisposable {

    private readonly clr.cxv mDisplayFeature;

    public unsafe map.DisplayFeature_t * DisplayFeature {
      get {
        return clr.cxv.op_PointerDereference(mDisplayFeature);
      }
    }

    public void access() {
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        mDisplayFeature.Dispose();
      }
    }
    
    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }

}
