/*
 * Process-wide holder of two resource image caches, one for type images and one for container
 * images, reached through the lazily created Instance.
 */
namespace q {
    using bc = global::bc;

    internal partial class ImageCache_t : System.IDisposable {
        private static ImageCache_t mInstance;
        private static readonly object mSyncLock = new object();

        public static ImageCache_t Instance {
            get {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating an
                // instance.
                if(mInstance == null) {
                    lock(mSyncLock) {
                        if(mInstance == null) {
                            mInstance = new ImageCache_t();
                        }
                    }
                }
                return mInstance;
            }
        }
        private bc.ResourceImageCache_t mTypeImages = new bc.ResourceImageCache_t();
        private bc.ResourceImageCache_t mContainerImages = new bc.ResourceImageCache_t();

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private ImageCache_t() {
        }
        public bc.ResourceImageCache_t TypeImages {
            get {
                return mTypeImages;
            }
        }
        public bc.ResourceImageCache_t ContainerImages {
            get {
                return mContainerImages;
            }
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                _Dispose();
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
