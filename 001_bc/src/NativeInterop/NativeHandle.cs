/*
 * Holds a pointer to a native state and releases it through the dispose pattern: the disposing
 * path destroys the state, and the non-disposing path finalizes it.
 */
#region Using directives

using System;

#endregion

namespace NativeInterop
{
  internal unsafe partial class NativeHandle : IDisposable
  {
    static NativeHandle()
    {
      mcFinalizedPtr = (void*) -1;
    }

    public NativeHandle( Standard.NativeState* p )
    {
      mPtr = p;
    }

    protected virtual void Dispose( bool disposing )
    {
      if( disposing )
      {
        DestroyNativeState();
      }
      else
      {
        FinalizeNativeState();
      }
    }

    public void Dispose()
    {
      Dispose( true );
      // After an explicit dispose, the finalizer has no work left, so suppressing it keeps the
      // state from being released a second time.
      GC.SuppressFinalize( this );
    }

    private static void* mcFinalizedPtr;
    private Standard.NativeState* mPtr;
  }
}
