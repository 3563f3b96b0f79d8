/*
 * Holds a pointer to a native requester interface of the locator. An explicit Dispose releases it
 * through ReleaseOnDispose, and finalization through ReleaseOnFinalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop {
  partial class RequesterHandle : IDisposable {

    private unsafe Native.YelpResultLocator_t.RequesterIntf_t* mPtr;
    private static unsafe void* mcFinalizedPtr;

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
      if (aDisposing) {
        ReleaseOnDispose();
      }
      else {
        ReleaseOnFinalize();
      }
    }

    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    static unsafe RequesterHandle() {
      RequesterHandle.mcFinalizedPtr = (void*) -1;
    }

    public unsafe RequesterHandle() {
      // A new handle starts out empty: no pointer is passed in, unlike the other handles.
      this.mPtr = null;
    }
  }

}
