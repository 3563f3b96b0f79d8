/*
 * Lazily builds one shared instance that holds two separate resource image caches, exposed as
 * ProfileImages and RouteBadgeImages, both created along with the instance. Disposing it runs
 * DisposeData only on the explicit Dispose path.
 */
using System;


namespace ah
{
    partial class ImageCache_t : IDisposable
    {
        static readonly Object mSyncLock = new Object();
        private static ImageCache_t mInstance;

        public static ImageCache_t Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance between the first check and taking the lock.
                        if (mInstance == null)
                        {
                            mInstance = new ImageCache_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        public bc.ResourceImageCache_t ProfileImages
        {
            get
            {
                return mProfileImages;
            }
        }

        public bc.ResourceImageCache_t RouteBadgeImages
        {
            get
            {
                return mRouteBadgeImages;
            }
        }

        private bc.ResourceImageCache_t mProfileImages = new bc.ResourceImageCache_t();
        private bc.ResourceImageCache_t mRouteBadgeImages = new bc.ResourceImageCache_t();

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private ImageCache_t()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
