/*
 * Holds a native TrackList pointer behind the IDisposable pattern. Dispose() runs
 * ReleaseManagedResources and suppresses finalization, while Dispose(false) runs
 * ReleaseNativeResources.
 */
using Standard;

namespace NativeInterop
{

  internal partial class TrackListHandle : System.IDisposable
  {
    public unsafe TrackListHandle(Standard.TrackList* p)
    {
      mPtr = p;
    }

    public unsafe void Reset()
    {
      // Forwards to the one-argument Reset overload, passing null.
      Reset(null);
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool A_0)
    {
      if (A_0)
      {
        ReleaseManagedResources();
      }
      else
      {
        ReleaseNativeResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    private static unsafe void* mcFinalizedPtr = (void*)-1;
    private unsafe TrackList* mPtr;
  }

}
