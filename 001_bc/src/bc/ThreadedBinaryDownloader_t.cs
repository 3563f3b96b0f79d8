using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
	internal class ThreadedBinaryDownloader_t : IDisposable
	{
		private readonly NativeInterop.DownloaderHandle mThreadedBinaryDownloader;

		private readonly NativeInterop.ProgressHandle mProgressReporter;

		private ThreadBinaryDownloaderEvents_t mEvents;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Destroy runs first, then the progress reporter, then the downloader; each finally
			// still runs if an earlier step throws.
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					try
					{
						// Released before the downloader, so it never outlives the downloader it
						// belongs to.
						mProgressReporter.Dispose();
					}
					finally
					{
						mThreadedBinaryDownloader.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Currently empty; kept so disposal has a single teardown point ahead of releasing the
		/// handles.
		/// </summary>
		private void Destroy()
		{
		}

		/// <summary>
		/// May return null if no events object has been assigned.
		/// </summary>
		public ThreadBinaryDownloaderEvents_t Events()
		{
			return mEvents;
		}
	}
}
