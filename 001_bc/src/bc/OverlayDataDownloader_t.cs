/*
 * Manages KML and JNX overlay downloads through a ThreadedBinaryDownloader_t and four native
 * containers: KML and JNX destinations, and KML and JNX remaining downloads, each created empty in
 * the constructor. Queue, cancel and replace calls pass the matching containers' pointers to
 * Module1 functions. Abort cancels the downloader and empties all four, and Cancel also posts
 * OnDownloadsCanceled to the main window so that DownloadsCanceled fires there. Event subscribers
 * are added and removed under a lock on the instance. Dispose(true) first runs Destroy, which
 * aborts, shuts down and disposes the downloader, and then disposes the six handles in reverse
 * order of construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
	internal partial class OverlayDataDownloader_t : IDisposable
	{
		/// <summary>
		/// Signature of OnDownloadsCanceled, so Cancel can hand that method to BeginInvoke as a
		/// delegate.
		/// </summary>
		private delegate void DownloadsCanceledDelegate_t();

		private delegate void JnxDownloadQueuedDelegate_t(NativeInterop.JnxOverlayDataIdHandle aOverlayDataId);

		private delegate void JnxOverlayCompletedDelegate_t(
			NativeInterop.JnxOverlayDataIdHandle aOverlayDataId,
		    [MarshalAs(UnmanagedType.U1)] bool aHasFailedDownloads);

		private delegate void JnxOverlayProgressChangedDelegate_t(
			NativeInterop.JnxOverlayDataIdHandle aOverlayDataId,
			NativeInterop.OverlayChangeInfoHandle aChanges, string aUrl, int aState);

		private delegate void KmlOverlayCompletedDelegate_t(NativeInterop.KmlOverlayDataIdHandle aOverlayDataId);

		private delegate void KmlOverlayProgressChangedDelegate_t(
			NativeInterop.KmlOverlayDataIdHandle aOverlayDataId,
		    NativeInterop.KmlGroundOverlayIdHandle aGroundOverlayId, int aProgress);

		private JnxOverlayDownloadHandler_t mJnxOverlayCompleted;

		private JnxOverlayProgressHandler_t mJnxOverlayProgressChanged;

		private KmlOverlayDownloadHandler_t mKmlOverlayCompleted;

		private KmlOverlayProgressHandler_t mKmlOverlayProgressChanged;

		private EventHandler mDownloadsCanceled;

		/// <summary>
		/// Runs the transfers; Abort cancels it, and Destroy shuts it down and disposes it.
		/// </summary>
		private ThreadedBinaryDownloader_t mThreadedBinaryDownloader;

		/// <summary>
		/// Built with the parameterless constructor, so it holds a null overlay data id from the
		/// start.
		/// </summary>
		private readonly NativeInterop.KmlOverlayDataIdHandle mSubmittedKovl;

		private readonly NativeInterop.JnxOverlayDataIdHandle mSubmittedJovl;

		/// <summary>
		/// This handle and the three below each own a separate 12-byte block from
		/// NewEmptyContainer.
		/// </summary>
		private readonly NativeInterop.KmlDestinationsHandle mKmlDestinations;

		private readonly NativeInterop.JnxDestinationsHandle mJnxDestinations;

		private readonly NativeInterop.KmlDownloadsRemainingHandle mKmlDownloadsRemaining;

		private readonly NativeInterop.JnxDownloadsRemainingHandle mJnxDownloadsRemaining;

		public void Cancel()
		{
			// Abort runs first and synchronously, but the notification is only queued, so Cancel
			// returns before any DownloadsCanceled handler runs.
			Abort();
			DownloadsCanceledDelegate_t aDelegate = OnDownloadsCanceled;
			Module1.GetApplication().MainWindowHandle.BeginInvoke(
				aDelegate);
		}

		public unsafe void Abort()
		{
			// The downloader is stopped before the containers are emptied; unlike Cancel, Abort
			// raises no event.
			mThreadedBinaryDownloader.Cancel();
			Module1.ClearKmlDestinations((Standard.aiz*)mKmlDestinations.op_MemberSelection());
			Module1.ClearKmlDownloadsRemaining((Standard.ajb*)mKmlDownloadsRemaining.op_MemberSelection());
			Module1.ClearJnxDestinations((Standard.aja*)mJnxDestinations.op_MemberSelection());
			Module1.ClearJnxDownloadsRemaining((Standard.ajc*)mJnxDownloadsRemaining.op_MemberSelection());
		}

		/// <summary>
		/// The downloader starts with its download thread and empty destination and
		/// remaining-download collections.
		/// </summary>
		public unsafe OverlayDataDownloader_t()
		{
			// The handles are created in the order Dispose(bool) reverses; the downloader, created
			// first, is disposed first through Destroy.
			mThreadedBinaryDownloader = new ThreadedBinaryDownloader_t();
			mSubmittedKovl = new NativeInterop.KmlOverlayDataIdHandle();
			mSubmittedJovl = new NativeInterop.JnxOverlayDataIdHandle();
			// Each call allocates a fresh block, so no two containers share storage.
			mKmlDestinations = new NativeInterop.KmlDestinationsHandle((Standard.aid*)NewEmptyContainer());
			mJnxDestinations = new NativeInterop.JnxDestinationsHandle((Standard.aie*)NewEmptyContainer());
			mKmlDownloadsRemaining = new NativeInterop.KmlDownloadsRemainingHandle((Standard.aif*)NewEmptyContainer());
			mJnxDownloadsRemaining = new NativeInterop.JnxDownloadsRemainingHandle((Standard.aig*)NewEmptyContainer());
		}

		/// <summary>
		/// A zeroed container header (first, last, end) for the native collections.
		/// </summary>
		private static unsafe void* NewEmptyContainer()
		{
			// Twelve bytes hold exactly the three ints zeroed below.
			int* vContainer = (int*)Module1.@new(12);
			vContainer[0] = 0;
			vContainer[1] = 0;
			vContainer[2] = 0;
			return vContainer;
		}

		/// <summary>
		/// Queues the custom overlay's missing ground overlays for download.
		/// </summary>
		public unsafe void QueueDownload(gdb.KmlOverlayDataId_t* aId)
		{
			// Only the KML pair of containers is passed, selected by the KML id pointer type.
			Module1.QueueKmlOverlayDownload(mKmlDestinations.op_MemberSelection(), mKmlDownloadsRemaining.op_MemberSelection(), aId);
		}

		/// <summary>
		/// Queues the BirdsEye overlay's missing tiles for download.
		/// </summary>
		public unsafe void QueueDownload(gdb.JnxOverlayDataId_t* aId)
		{
			// The JNX overload passes the JNX pair of containers instead.
			Module1.QueueJnxOverlayDownload(mJnxDestinations.op_MemberSelection(), mJnxDownloadsRemaining.op_MemberSelection(), aId);
		}

		public unsafe void CancelDownload(gdb.KmlOverlayDataId_t* aId)
		{
			// Uses the same KML container pair that QueueDownload fills.
			Module1.CancelKmlOverlayDownload(mKmlDestinations.op_MemberSelection(), mKmlDownloadsRemaining.op_MemberSelection(), aId);
		}

		public unsafe void CancelDownload(gdb.JnxOverlayDataId_t* aId)
		{
			// Mirror of the KML cancel, using the JNX container pair.
			Module1.CancelJnxOverlayDownload(mJnxDestinations.op_MemberSelection(), mJnxDownloadsRemaining.op_MemberSelection(), aId);
		}

		/// <summary>
		/// The overlays to download become those of the database the map shows: downloads of
		/// overlays no longer shown are dropped, incomplete ones shown are queued.
		/// </summary>
		public unsafe void ReplaceOverlays(gdb.Database_t* aDatabase)
		{
			// All four containers go to one call, so the KML and JNX lists are updated together
			// for the same database.
			Module1.ReplaceOverlayDownloads(mKmlDestinations.op_MemberSelection(), mKmlDownloadsRemaining.op_MemberSelection(), mJnxDestinations.op_MemberSelection(), mJnxDownloadsRemaining.op_MemberSelection(), aDatabase);
		}

		/// <summary>
		/// Stops the downloads and the download thread before the handles are released.
		/// </summary>
		private void Destroy()
		{
			// Abort clears the containers before Shutdown stops the thread, and the downloader is
			// disposed last, after it has been shut down.
			Abort();
			Shutdown();
			mThreadedBinaryDownloader.Dispose();
		}

		public void Shutdown()
		{
			// Public, so callers can stop the thread early; Destroy still calls it again during
			// disposal.
			mThreadedBinaryDownloader.Shutdown();
		}

		public event JnxOverlayDownloadHandler_t JnxOverlayCompleted
		{
			// Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
			// handler when Combine builds a new delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mJnxOverlayCompleted = (JnxOverlayDownloadHandler_t)Delegate.Combine(mJnxOverlayCompleted, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mJnxOverlayCompleted = (JnxOverlayDownloadHandler_t)Delegate.Remove(mJnxOverlayCompleted, value);
			}
		}

		[SpecialName]
		protected unsafe void raise_JnxOverlayCompleted(gdb.JnxOverlayDataId_t* aOverlayDataId, [MarshalAs(UnmanagedType.U1)] bool aHasFailedDownloads)
		{
			// The local copy keeps a concurrent unsubscribe from nulling the delegate between the
			// check and the call.
			JnxOverlayDownloadHandler_t handler = mJnxOverlayCompleted;
			if (handler != null)
				handler.Invoke(aOverlayDataId, aHasFailedDownloads);
		}

		public event JnxOverlayProgressHandler_t JnxOverlayProgressChanged
		{
			// Uses the same instance lock as the other event accessors, so all five events share
			// one monitor.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mJnxOverlayProgressChanged = (JnxOverlayProgressHandler_t)Delegate.Combine(mJnxOverlayProgressChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mJnxOverlayProgressChanged = (JnxOverlayProgressHandler_t)Delegate.Remove(mJnxOverlayProgressChanged, value);
			}
		}

		[SpecialName]
		protected unsafe void raise_JnxOverlayProgressChanged(gdb.JnxOverlayDataId_t* aOverlayDataId, map.OverlayChangeInfo_t* aChanges, Standard.NativeString* aUrl, jnx.DownloadState_t aState)
		{
			// The handler receives the raw native pointers and the state unchanged.
			JnxOverlayProgressHandler_t handler = mJnxOverlayProgressChanged;
			if (handler != null)
				handler.Invoke(aOverlayDataId, aChanges, aUrl, aState);
		}

		public event KmlOverlayDownloadHandler_t KmlOverlayCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mKmlOverlayCompleted = (KmlOverlayDownloadHandler_t)Delegate.Combine(mKmlOverlayCompleted, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mKmlOverlayCompleted = (KmlOverlayDownloadHandler_t)Delegate.Remove(mKmlOverlayCompleted, value);
			}
		}

		[SpecialName]
		protected unsafe void raise_KmlOverlayCompleted(gdb.KmlOverlayDataId_t* aOverlayDataId)
		{
			// Nothing happens when no handler is subscribed.
			KmlOverlayDownloadHandler_t handler = mKmlOverlayCompleted;
			if (handler != null)
				handler.Invoke(aOverlayDataId);
		}

		public event KmlOverlayProgressHandler_t KmlOverlayProgressChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mKmlOverlayProgressChanged = (KmlOverlayProgressHandler_t)Delegate.Combine(mKmlOverlayProgressChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mKmlOverlayProgressChanged = (KmlOverlayProgressHandler_t)Delegate.Remove(mKmlOverlayProgressChanged, value);
			}
		}

		[SpecialName]
		protected unsafe void raise_KmlOverlayProgressChanged(gdb.KmlOverlayDataId_t* aOverlayDataId, gdb.KmlGroundOverlayId_t* aGroundOverlayId, int aProgress)
		{
			// Progress is forwarded as the int given, with no range check.
			KmlOverlayProgressHandler_t handler = mKmlOverlayProgressChanged;
			if (handler != null)
				handler.Invoke(aOverlayDataId, aGroundOverlayId, aProgress);
		}

		public event EventHandler DownloadsCanceled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mDownloadsCanceled = (EventHandler)Delegate.Combine(mDownloadsCanceled, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mDownloadsCanceled = (EventHandler)Delegate.Remove(mDownloadsCanceled, value);
			}
		}

		[SpecialName]
		protected void raise_DownloadsCanceled(object aSender, EventArgs aArgs)
		{
			// Unlike OnDownloadsCanceled, the caller chooses the sender and the arguments.
			EventHandler handler = mDownloadsCanceled;
			if (handler != null)
				handler.Invoke(aSender, aArgs);
		}

		/// <summary>
		/// Runs on the main window's thread via BeginInvoke from Cancel, passing this as sender and
		/// EventArgs.Empty.
		/// </summary>
		private void OnDownloadsCanceled()
		{
			EventHandler handler;
			EventArgs value1 = EventArgs.Empty;
			handler = mDownloadsCanceled;
			if (handler != null)
				handler(this, value1);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Destroy runs before any handle is disposed, so downloads are stopped and the
					// thread shut down while the containers still exist.
					Destroy();
				}
				finally
				{
					try
					{
						// Each later disposal sits in a finally, so an exception from one step
						// still lets the rest run; the order reverses the constructor's.
						mJnxDownloadsRemaining.Dispose();
					}
					finally
					{
						try
						{
							mKmlDownloadsRemaining.Dispose();
						}
						finally
						{
							try
							{
								mJnxDestinations.Dispose();
							}
							finally
							{
								try
								{
									mKmlDestinations.Dispose();
								}
								finally
								{
									try
									{
										mSubmittedJovl.Dispose();
									}
									finally
									{
										// Disposed last, mirroring its creation first among the
										// handles in the constructor.
										mSubmittedKovl.Dispose();
									}
								}
							}
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Keeps the runtime from finalizing an object already disposed.
			GC.SuppressFinalize(this);
		}
	}
}
