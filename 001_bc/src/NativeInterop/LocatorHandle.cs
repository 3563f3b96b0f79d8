/*
 * Holds a native YelpResultLocator_t pointer given at construction. Dispose(true) releases it
 * through ReleaseOnDispose, while the finalization path, Dispose(false), uses ReleaseOnFinalize
 * instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop {
  partial class LocatorHandle : IDisposable {

    private unsafe Native.YelpResultLocator_t* mPtr;
    /// <summary>
    /// Shared by every instance and assigned once, in the static constructor, before any instance
    /// exists.
    /// </summary>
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
      // Runs after the release, so the GC never also finalizes an object that was disposed
      // explicitly.
      GC.SuppressFinalize(this);
    }

    static unsafe LocatorHandle() {
      LocatorHandle.mcFinalizedPtr = (void*) -1;
    }

    public unsafe LocatorHandle(Native.YelpResultLocator_t* p) {
      this.mPtr = p;
    }
  }

}
