/*
 * Provides one process-wide resource image cache for activity type images, created lazily on the
 * first read of Instance, with its release handed to aags through the IDisposable pattern.
 */
using System.Runtime.InteropServices;

namespace cm
{
    internal partial class ImageCache_t : System.IDisposable
    {
        // Fields
        private static readonly object mSyncLock = new object();
        private static ImageCache_t mInstance;

        // Properties
        public static ImageCache_t Instance
        {
            get
            {
               
                    // The unlocked check keeps later reads off the lock, and rechecking inside the
                    // lock stops two threads on the first read from each building an instance.
                    if (mInstance == null)
                    {
                        lock (mSyncLock)
                        {
                            if (mInstance == null)
                            {
                                mInstance = new ImageCache_t();
                            }
                        }
                    }
                
                return mInstance;
            }
        }

        public bc.ResourceImageCache_t ActivityTypeImages
        {
            get
            {
                return this.mActivityTypeImages;
            }
        }
        private bc.ResourceImageCache_t mActivityTypeImages = new bc.ResourceImageCache_t();

        // Methods
      
        private ImageCache_t()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                 aags();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Called after the release so the garbage collector skips finalizing this object.
            System.GC.SuppressFinalize(this);
        }
    }

     
}
