/*
 * Holds a pointer to a native anchor handle and releases it through the dispose pattern. An
 * explicit Dispose runs DeleteLocal and then suppresses finalization, so the finalizer never runs
 * afterwards. If the object is only finalized, FinalizeLocal runs instead. The static constructor
 * sets the shared mcFinalizedPtr once, before any instance exists.
 */
using System;
using System.Runtime.ExceptionServices;

using App.Core;

namespace NativeInterop
{
  unsafe partial class NativePointerHolder : IDisposable
  {
    #region Construction, Destruction

    static NativePointerHolder()
    {
      mcFinalizedPtr = new IntPtr(-1).ToPointer();
    }

    public NativePointerHolder(AnchorHandle* aPointer)
    {
      mPtr = aPointer;
    }

    ~NativePointerHolder()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool aDisposing)
    {
      if(aDisposing)
      {
        this.DeleteLocal();
      }
      else
      {
        this.FinalizeLocal();
      }
    }

    #endregion


    #region Private Data

    private static void* mcFinalizedPtr;
    private AnchorHandle* mPtr;

    #endregion
  }
}
