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
		/// The download thread is the engine's; no progress reporter is attached.
		/// </summary>
		public unsafe ThreadedBinaryDownloader_t()
		{
			mThreadedBinaryDownloader = new NativeInterop.DownloaderHandle(Module1.CreateThreadedBinaryDownloader());
			mProgressReporter = new NativeInterop.ProgressHandle(null);
		}

		/// <summary>
		/// Stops the queued and running downloads; the downloader stays usable.
		/// </summary>
		public unsafe void Cancel()
		{
			Module1.CancelDownloads(mThreadedBinaryDownloader.op_MemberSelection());
		}

		/// <summary>
		/// Stops the downloads and the download thread for good.
		/// </summary>
		public unsafe void Shutdown()
		{
			Module1.ShutdownDownloader(mThreadedBinaryDownloader.op_MemberSelection());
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
