/*
 * Holds one counted reference to a native GPI file manager item. Taking a pointer adds a
 * reference, and swapping or disposing releases it. Both the constructor that takes a file item
 * and op_Assign read the manager item pointer stored at the start of that file item.
 */
namespace NativeInterop {
  using System;

  internal class ItemHandle : IDisposable {
    private unsafe poi.GpiFileManagerItem_t* mPtr;

    public unsafe ItemHandle(App.Core.GpiFileItem* p) {
      mPtr = *((poi.GpiFileManagerItem_t**)(p));
      Init();
    }

    private unsafe void Init() {
      if (mPtr != null) Module1.SafeAddRef((App.Core.ThreadSafeRefCounter_t*)mPtr);
    }

    protected virtual unsafe void Dispose(bool disposing) {
      if (disposing) {
        Module1.SafeRelease((App.Core.ThreadSafeRefCounter_t*)mPtr);
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public unsafe ItemHandle() {
      mPtr = null;
    }

    public unsafe ItemHandle op_Assign(App.Core.GpiFileItem* aPtr) {
      Set(*((poi.GpiFileManagerItem_t**)(aPtr)));
      return this;
    }

    public unsafe poi.GpiFileManagerItem_t* Get() {
      return mPtr;
    }

    public static unsafe poi.GpiFileManagerItem_t* op_PointerDereference(ItemHandle aHandle) {
      return aHandle.mPtr;
    }

    /// <summary>
    /// Acts only when the pointer changes, so assigning the same item again never releases and
    /// re-adds it. The old item is released before the new one gets its reference.
    /// </summary>
    public unsafe void Set(poi.GpiFileManagerItem_t* aPtr) {
      poi.GpiFileManagerItem_t* ptr = mPtr;
      if (ptr != aPtr) {
        if (ptr != null) Module1.SafeRelease((App.Core.ThreadSafeRefCounter_t*)ptr);
        mPtr = aPtr;
        if (aPtr != null) Module1.SafeAddRef((App.Core.ThreadSafeRefCounter_t*)aPtr);
      }
    }
  }
}
