/*
 * Holds a native AdventureUserDataListObserver_t pointer given at construction. An explicit
 * Dispose releases it through ReleaseOnDispose, and finalization releases it through
 * ReleaseOnFinalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop {
  partial class ObserverHandle2 : IDisposable {
    public unsafe void Reset() {
      // Forwards null to the pointer overload of Reset. The list calls that overload indirectly,
      // through Module1.ResetObserver.
      this.Reset(null);
    }

    private unsafe bc.AdventureUserDataListObserver_t* mPtr;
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
      // Keeps the GC from also finalizing an object that has already been disposed.
      GC.SuppressFinalize(this);
    }

    static unsafe ObserverHandle2() {
      ObserverHandle2.mcFinalizedPtr = (void*) -1;
    }

    public unsafe ObserverHandle2(bc.AdventureUserDataListObserver_t* p) {
      this.mPtr = p;
    }
  }

}
