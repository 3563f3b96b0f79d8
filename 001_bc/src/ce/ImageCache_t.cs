using System;
using bc;

namespace ce
{
   partial class ImageCache_t : IDisposable
   {
   /// <summary>
   /// The null check is repeated inside the lock, so a thread that waited here does not build a
   /// second cache.
   /// </summary>
   private static readonly object mSyncLock = new object();
   private static ImageCache_t mInstance = null;
   public static ImageCache_t Instance
   {
   get {
      if (mInstance == null)
         {
         lock(mSyncLock)
            {
            if (mInstance == null)
               mInstance = new ImageCache_t();
            }
         }
      return mInstance;
      }
   }
   private ResourceImageCache_t mTypeImages = new ResourceImageCache_t();
   public ResourceImageCache_t TypeImages
   {
   get {
      return mTypeImages;
      }
   }
   private ResourceImageCache_t mContainerImages = new ResourceImageCache_t();
   public ResourceImageCache_t ContainerImages
   {
   get {
      return mContainerImages;
      }
   }
   /// <summary>
   /// Private, so Instance is the only way to get this cache.
   /// </summary>
   private ImageCache_t()
   {
   }
   /// <summary>
   /// Only an explicit Dispose runs Destroy; a false argument does nothing.
   /// </summary>
   protected virtual void Dispose(bool aDisposing)
   {
   if (aDisposing)
      {
   Destroy();
      }
   }
   
   public void Dispose()
   {
   Dispose(true);
   GC.SuppressFinalize(this);
   }
   }
}
