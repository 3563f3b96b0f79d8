/*
 * Holds one process-wide pair of resource image caches, one for rating images and one for their
 * highlighted variants, created lazily on the first read of Instance and released through the
 * IDisposable pattern.
 */
using System.Runtime.InteropServices;

namespace bg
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
                
                    // The outer check skips the lock once the instance exists, and the inner one
                    // makes concurrent first reads agree on a single instance.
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

        public bc.ResourceImageCache_t RatingsImages
        {
            get
            {
                return this.mRatingsImages;
            }
        }
        /// <summary>
        /// Both caches are built along with the singleton itself, so they exist from the first read
        /// of Instance onward.
        /// </summary>
        private bc.ResourceImageCache_t mRatingsImages = new bc.ResourceImageCache_t();

        public bc.ResourceImageCache_t HighlightRatingsImages
        {
            get
            {
                return this.mHighlightRatingsImages;
            }
        }
        private bc.ResourceImageCache_t mHighlightRatingsImages = new bc.ResourceImageCache_t();


        // Methods
       
        private ImageCache_t()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                // Release is handed to aawb only when A_0 is true, and Instance keeps returning
                // this object afterwards.
                aawb();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

   
}
