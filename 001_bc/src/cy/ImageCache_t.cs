/*
 * Lazily creates one shared instance holding two bc.ResourceImageCache_t objects, one for type
 * images and one for container images, which Dispose releases together.
 */
using System;

namespace cy
{
	partial class ImageCache_t : IDisposable
	{
		private static ImageCache_t mInstance;
		private static readonly object mSyncLock = new Object();

		public static ImageCache_t Instance {
			get {
				// Checking and creating under the lock keeps threads that race on first access
				// from creating two instances.
				lock (mSyncLock) {
					if (mInstance == null) {
						mInstance = new ImageCache_t ();
					}
					return mInstance;
				}
			}
		}

		public bc.ResourceImageCache_t TypeImages {
			get { return mTypeImages; }
		}

		public bc.ResourceImageCache_t ContainerImages {
			get { return mContainerImages; }
		}

		protected virtual void Dispose ( bool disposing ) {
			// When disposing is false, nothing is released.
			if ( disposing ) {
				ReleaseManagedResources ();
			}
		}

		public void Dispose () {
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}
		#region Members
		private bc.ResourceImageCache_t mTypeImages = new bc.ResourceImageCache_t ();
		private bc.ResourceImageCache_t mContainerImages = new bc.ResourceImageCache_t ();
		#endregion

		#region Ctor/Dtor
		/// <summary>
		/// Private, so Instance is the only way to obtain an object.
		/// </summary>
		private ImageCache_t() { }

		private void ReleaseManagedResources() {
			mTypeImages.Dispose ();
			mContainerImages.Dispose ();
		}
		#endregion
	}
}
