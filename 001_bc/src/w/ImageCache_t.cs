/*
 * Provides one lazily created, shared ImageCache_t per process. It holds two separate
 * ResourceImageCache_t objects, one for ratings images and one for highlighted ratings images,
 * both created together in the private constructor, and Dispose(true) calls ReleaseImages.
 */
using System;
using System.Threading;

using bc;

namespace w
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
						// Rechecked under mSyncLock so that when two threads pass the outer check,
						// only the first one to take the lock constructs the instance.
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

		public ResourceImageCache_t RatingsImages
		{
			get
			{
				return mRatingsImages;
			}
		}

		public ResourceImageCache_t HighlightRatingsImages
		{
			get
			{
				return mHighlightRatingsImages;
			}
		}

		private ImageCache_t()
		{
			mRatingsImages = new ResourceImageCache_t();
			mHighlightRatingsImages = new ResourceImageCache_t();
		}

		private ResourceImageCache_t mRatingsImages;
		private ResourceImageCache_t mHighlightRatingsImages;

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
