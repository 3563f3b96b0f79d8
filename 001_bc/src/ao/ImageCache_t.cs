/*
 * Process-wide singleton holding one resource image cache for user data, created lazily on first
 * access and exposed through a read-only property. Disposal follows the standard two-method
 * pattern, with cleanup routed through a managed-resource step.
 */
#region

using System;
using bc;

#endregion

namespace ao
{
    internal partial class ImageCache_t : IDisposable
    {
        private static readonly object mSyncLock = new object();
        private static ImageCache_t mInstance;

        private readonly ResourceImageCache_t mUserDataImages = new ResourceImageCache_t();

        private ImageCache_t()
        {
        }

        public static ImageCache_t Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        // A second check under the lock stops two threads that both passed the
                        // outer null test from each creating an instance.
                        if (mInstance != null) return mInstance;
                        mInstance = new ImageCache_t();
                    }
                }
                return mInstance;
            }
        }

        public ResourceImageCache_t UserDataImages
        {
            get { return mUserDataImages; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool aDisposing)
        {
            // When false, managed cleanup is skipped.
            if (aDisposing)
            {
                DisposeManagedResources();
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
