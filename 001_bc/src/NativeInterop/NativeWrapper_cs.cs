/*
 * Holds a pointer to a native device entry, which starts out null. Dispose() takes the managed
 * release path and suppresses finalization, while Dispose(false) releases the native side instead.
 */
using System;

namespace NativeInterop
{
  internal partial class NativeWrapper : IDisposable
  {
    public unsafe NativeWrapper()
    {
      mPtr = null;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseManaged();
      }
      else
      {
        ReleaseNative();
      }
    }


    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #region Fields
    private static unsafe void* mcFinalizedPtr = (void *) - 1;
    private unsafe Standard.DeviceEntry* mPtr;
    #endregion
  }
}
