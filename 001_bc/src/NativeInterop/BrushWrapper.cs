using System;
using System.Drawing;

namespace NativeInterop
{
  internal partial class BrushWrapper : IDisposable
  {
    Brush mHandle;

    public BrushWrapper(Brush aHandle)
    {
      mHandle = aHandle;
    }

    public Brush Get()
    {
      return (mHandle);
    }

    #region IDisposable members

    protected virtual void Dispose(bool disposing)
    {
      // Only one branch runs: an explicit Dispose releases managed resources, and finalization
      // releases unmanaged ones.
      if (disposing)
      {
        // Dispose of managed resources
        ReleaseManagedResources();
      }
      else
      {
        // Dispose of unmanaged resources
        ReleaseUnmanagedResources();
      }
    }

    public void Dispose()
    {
      // Release our resources
      Dispose(true);

      // Unregister our finalizer function
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
