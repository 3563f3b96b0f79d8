/*
 * Owns at most one native log file pointer: Reset stores a new one and destroys the one it held,
 * unless that was null or the sentinel. Dispose(true) destroys and clears it; Dispose(false)
 * destroys it and leaves the sentinel in its place.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Interop
{
  unsafe partial class LogFileHandle : IDisposable
  {
    private static void* mcFinalizedPtr;
    private err.LogFile_t* mPtr;

    static LogFileHandle()
    {
      // An all-bits-set address used as a marker that Reset never destroys.
      mcFinalizedPtr = (void*)(-1);
    }

    public LogFileHandle()
    {
      mPtr = null;
    }

    public void Reset()
    {
      Reset(null);
    }

    /// <summary>
    /// Takes ownership of aPtr; the log file held before is destroyed.
    /// </summary>
    public void Reset(err.LogFile_t* aPtr)
    {
      err.LogFile_t* aOld = mPtr;
      mPtr = aPtr;
      if (aOld != null && aOld != mcFinalizedPtr)
      {
        Module1.DestroyLogFile(aOld);
      }
    }

    public err.LogFile_t* Ptr()
    {
      return mPtr;
    }

    private void Destroy()
    {
      Reset(null);
    }

    private void FinalizeNative()
    {
      Reset((err.LogFile_t*)mcFinalizedPtr);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aNormalDestruction)
    {
      if (aNormalDestruction)
      {
        Destroy();
      }
      else
      {
        FinalizeNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
