/*
 * Provides one process-wide holder for a resource image cache of user data images, created lazily
 * on the first read of Instance and released through the IDisposable pattern.
 */
using System.Runtime.InteropServices;

namespace av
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
                
                    // The unlocked check lets later reads skip the lock, and the second check
                    // inside it makes two threads racing on the first read create only one
                    // instance.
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

        public bc.ResourceImageCache_t UserDataImages
        {
            get
            {
                return this.mUserDataImages;
            }
        }
        private bc.ResourceImageCache_t mUserDataImages = new bc.ResourceImageCache_t();

        // Methods
       
        private ImageCache_t()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                // Managed release happens only when A_0 is true, and mInstance stays set, so
                // Instance still returns this same object afterwards.
                aayx();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

  
}
