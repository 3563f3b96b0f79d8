/*
 * A lazily created, process-wide cache of images keyed by string. On construction it subscribes to
 * the map display collection's SelectedMapProductChanged event, so each product change disposes
 * every cached image and empties the dictionary. Disposing the cache removes that subscription and
 * then flushes the same way.
 */
using NativeGlobals = Module1;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace bc
{
  partial class MapImageCache_t : IDisposable
  {
    private static MapImageCache_t mInstance;
    private Dictionary<string, Image> mImages;
    private static readonly object mSyncLock = new object();

    /// <summary>
    /// Get the singleton instance of the MapImageCache
    /// </summary>
    public static MapImageCache_t Instance
    {
      get
      {
        // The lock makes sure only one instance is created, even when several threads read
        // Instance at the same moment.
        lock (mSyncLock)
        {
          if (mInstance == null)
          {
            mInstance = new MapImageCache_t();
          }
          return mInstance;
        }
      }
    }

    private MapImageCache_t()
    {
      mImages = new Dictionary<string, Image>();
      NativeGlobals.GetMapDisplayCollection().SelectedMapProductChanged += this.HandleSelectedMapProductChanged;
    }

    /// <summary>
    /// Handle SelectedMapProductChanged by flushing the cache
    /// </summary>
    void HandleSelectedMapProductChanged(Object aSender, EventArgs aEventArgs)
    {
      Flush();
    }

    /// <summary>
    /// Empties the cache; the cached images are disposed.
    /// </summary>
    public void Flush()
    {
      // Each image is disposed before Clear, because removing an entry from the dictionary alone
      // would leave its GDI resources alive.
      foreach (Image image in mImages.Values)
      {
        image.Dispose();
      }
      mImages.Clear();
    }

    private void DisposeImages()
    {
      // The handler is detached first, so the collection stops referencing this cache and no later
      // product change flushes an object that is being torn down.
      NativeGlobals.GetMapDisplayCollection().SelectedMapProductChanged -= this.HandleSelectedMapProductChanged;
      Flush();
    }

    protected virtual void Dispose(Boolean aDisposing)
    {
      if (aDisposing)
      {
        DisposeImages();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
