/*
 * Keeps the raster basemap in step with the map display: scale and screen-size events lead to one
 * handler that, while the update flag is set, passes the native manager, provider and region to
 * Module1.UpdateRasterBasemap. Disposing unsubscribes both handlers, then disposes the region,
 * provider and native manager in turn.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
  internal partial class ManagedRasterBasemapManager_t : NativeInterop.Singleton_t<ManagedRasterBasemapManager_t>, IDisposable
  {
    private unsafe void
    ReleaseNativeResources()
    {
      this.mNativeManager.Reset(0);
      // A freshly created delegate still detaches this instance's handler, because delegates
      // compare by target and method.
      Module1.GetMapDisplayCollection().Events().ScaleUpdated -=
        new ScaleUpdatedHandler_t(this.HandleScaleUpdated);
      Module1.GetMapDisplayCollection().Events().ScreenSizeChanged -=
        new ScreenSizeHandler_t(this.HandleScreenSizeChanged);
    }

    /// <summary>
    /// While updates are observed, a new scale or screen size refreshes the raster basemap of
    /// the region on show.
    /// </summary>
    private unsafe void
    HandleScaleUpdated()
    {
      if (this.mObserveUpdates)
      {
        Module1.UpdateRasterBasemap(this.mNativeManager.Get(), this.mProvider.Get(), this.mRegion.Get());
      }
    }

    private void
    HandleScreenSizeChanged()
    {
      // Screen-size changes reuse the scale path, so they obey the same update flag.
      this.HandleScaleUpdated();
    }

    public void
    ObserveUpdates()
    {
      this.mObserveUpdates = true;
    }

    public void
    IgnoreUpdates()
    {
      this.mObserveUpdates = false;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        try
        {
          this.ReleaseNativeResources();
        }
        finally
        {
          // Nested finally blocks make each later Dispose run even if an earlier step throws.
          try
          {
            this.mRegion.Dispose();
          }
          finally
          {
            try
            {
              this.mProvider.Dispose();
            }
            finally
            {
              this.mNativeManager.Dispose();
            }
          }
        }
      }
    }

    public void
    Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private readonly clr.brk mNativeManager;
    private readonly clr.brl mProvider;
    private readonly clr.akz mRegion;
    /// <summary>
    /// Starts false, so no refresh happens until ObserveUpdates is called.
    /// </summary>
    private bool mObserveUpdates;
  }
}
