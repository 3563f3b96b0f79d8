/*
 * Lazily creates one shared instance that holds two resource image caches, one for profile images
 * and one for route badge images, both reached through Instance. Disposing that instance disposes
 * both caches.
 */
using System;

namespace ad
{
    partial class ImageCache_t : IDisposable
    {
        private static readonly object mSyncLock = new object();
        private static ImageCache_t mInstance;
        public static ImageCache_t Instance
        {
            get
            {
                // The unlocked check avoids taking the lock once the instance exists. The repeated
                // check inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance != null)
                        {
                            // Somebody else won the race
                            return mInstance;
                        }
                        mInstance = new ImageCache_t();
                    }
                }
                return mInstance;
            }
        }

        private bc.ResourceImageCache_t mProfileImages = new bc.ResourceImageCache_t();
        public bc.ResourceImageCache_t ProfileImages { get { return mProfileImages; } }

        private bc.ResourceImageCache_t mRouteBadgeImages = new bc.ResourceImageCache_t();
        public bc.ResourceImageCache_t RouteBadgeImages { get { return mRouteBadgeImages; } }

        /// <summary>
        /// Private, so Instance is the only way to obtain the cache.
        /// </summary>
        private ImageCache_t()
        {
        }

        private void FlushImageCaches()
        {
            mProfileImages.Dispose();
            mRouteBadgeImages.Dispose();
        }

        #region IDisposable members

        /// <summary>
        /// Both caches are released only when disposing is true, which is how the public Dispose
        /// calls this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FlushImageCaches();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
