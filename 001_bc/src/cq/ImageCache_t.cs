/*
 * Lazily creates one shared object that holds two ResourceImageCache_t instances, one for ratings
 * images and one for highlighted ratings images. Instance builds it on first access, and the
 * private constructor blocks other creation. Dispose releases the held resources through
 * ReleaseResources.
 */
using System;
using bc;

namespace cq
{
    partial class ImageCache_t : IDisposable
    {

        static ImageCache_t mInstance = null;
        static readonly object mSyncLock = new object();

        public static ImageCache_t Instance
        {
            get
            {
                // The outer check skips locking once the instance exists, and the inner check
                // stops a thread that waited on the lock from creating a second instance.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if ( mInstance == null)
                        {
                            mInstance = new ImageCache_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        public ResourceImageCache_t RatingsImages
        {
            get { return mRatingsImages; }
        }

        public ResourceImageCache_t HighlightRatingsImages
        {
            get { return mHighlightRatingsImages; }
        }

        ResourceImageCache_t mRatingsImages = new ResourceImageCache_t();
        ResourceImageCache_t mHighlightRatingsImages = new ResourceImageCache_t();

        private ImageCache_t()
        {
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Resources are released only when Dispose is called explicitly with true.
            if (isDisposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the runtime need not finalize this object.
            GC.SuppressFinalize(this);
        }
    }
}
