/*
 * Provides one lazily created, shared ImageCache_t per process. It holds a ResourceImageCache_t
 * for activity type images, built in the private constructor, and Dispose(true) calls
 * ReleaseImages.
 */
using System;
using System.Threading;

using bc;

namespace ag
{
	internal partial class ImageCache_t : IDisposable
	{
		public static ImageCache_t Instance
		{
			get
			{
				if (mInstance == null)
				{
					Monitor.Enter(mSyncLock);
					try
					{
						// The second null check under mSyncLock stops two threads that both passed
						// the first check from each constructing an instance.
						if (mInstance == null)
						{
							mInstance = new ImageCache_t();
						}
					}
					finally
					{
						Monitor.Exit(mSyncLock);
					}
				}
				return mInstance;
			}
		}

		public ResourceImageCache_t ActivityTypeImages
		{
			get
			{
				return mActivityTypeImages;
			}
		}

		private ImageCache_t()
		{
			mActivityTypeImages = new ResourceImageCache_t();
		}

		private ResourceImageCache_t mActivityTypeImages;

		private static readonly object mSyncLock = new object();
		private static ImageCache_t mInstance;

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseImages();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
