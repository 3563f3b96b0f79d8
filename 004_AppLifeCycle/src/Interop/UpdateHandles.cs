/*
 * Gives two native update objects disposable owners. The shared base keeps one raw pointer.
 * Dispose is Reset(null), so disposing destroys whatever is still held, while a pointer taken out
 * with Release must be destroyed by whoever took it. Each subclass supplies the teardown for its
 * native type.
 */
using System;

namespace Interop
{
  /// <summary>
  /// Owns one native object; Reset destroys the one held before, Release hands it on.
  /// </summary>
  unsafe abstract class NativeHandle_t<Native_t> : IDisposable where Native_t : unmanaged
  {
    private Native_t* mPtr;

    public Native_t* Ptr()
    {
      return mPtr;
    }

    public Native_t* Release()
    {
      Native_t* aPtr = mPtr;
      mPtr = null;
      return aPtr;
    }

    public void Reset(Native_t* aPtr)
    {
      // The field is changed before Destroy runs, so the handle already holds the new pointer if
      // Destroy throws.
      Native_t* aOld = mPtr;
      mPtr = aPtr;
      if (aOld != null)
      {
        Destroy(aOld);
      }
    }

    protected abstract void Destroy(Native_t* aPtr);

    public void Dispose()
    {
      Reset(null);
    }
  }

  unsafe class UpdateManagerHandle : NativeHandle_t<upd.SoftwareUpdateManager_t>
  {
    protected override void Destroy(upd.SoftwareUpdateManager_t* aPtr)
    {
      // The three 24-byte std.u members at offsets 0, 24 and 48 go to TidyWideString before the
      // block is deleted.
      Module1.TidyWideString((std.u*)aPtr, true, 0u);
      Module1.TidyWideString((std.u*)((nint)aPtr + 24), true, 0u);
      Module1.TidyWideString((std.u*)((nint)aPtr + 48), true, 0u);
      Module1.delete(aPtr);
    }
  }

  unsafe class UpdateObserverHandle : NativeHandle_t<upd.UpdateObserver_t>
  {
    protected override void Destroy(upd.UpdateObserver_t* aPtr)
    {
      Module1.delete(aPtr);
    }
  }
}
