/*
 * Keeps one process-wide holder for a cache of activity-type images, created lazily on the first
 * read of Instance. Disposing it passes true to the protected Dispose overload, which releases
 * managed resources.
 */
using System;

namespace belvivel
{
    internal partial class ImageCache_t : IDisposable
    {
        private static readonly object mSyncLock = new object();
        private static ImageCache_t mInstance;
        private bc.ResourceImageCache_t mActivityTypeImages = new bc.ResourceImageCache_t();

        public static ImageCache_t Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from each
                // constructing one.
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
                return mActivityTypeImages;
            }
        }

        // Private constructor to prevent new instances of ImageCache from being created
        private ImageCache_t()
        { 
        }

        // Normal Dispose method
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because cleanup has already run.
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Managed resources are released only on the path from the public Dispose, which
            // passes true.
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }
    }
}
