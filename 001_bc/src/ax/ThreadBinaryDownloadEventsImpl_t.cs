/*
 * Turns four download notifications (started, finished, finished with an error code, and
 * cancelled) into .NET events. Each On method passes its arguments unchanged to the matching
 * virtual raise_ method. That method calls whichever handlers are subscribed at that moment.
 * Subscribing and unsubscribing are serialised per instance. Dispose(true) runs abnm and then
 * disposes mObserver.
 */
#region

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using bc;
using clr;
using net;
using std;

#endregion

namespace ax;

internal partial class ThreadBinaryDownloadEventsImpl_t : ThreadBinaryDownloaderEvents_t, IDisposable
{
	/// <summary>
	/// Each handler field holds one event's combined invocation list and is null while nothing is
	/// subscribed; only the synchronized add and remove accessors replace it.
	/// </summary>
	private FinishedDownload_t mFinishedDownloadHandlers;

	private FinishedDownloadWithError_t mFinishedDownloadWithErrorHandlers;

	private StartedDownload_t mStartedDownloadHandlers;

	private CancelledDownloads_t mCancelledDownloadsHandlers;

	/// <summary>
	/// Disposed after abnm runs, inside a finally, so it is still released when abnm throws.
	/// </summary>
	private readonly cmb mObserver;

	public virtual event FinishedDownload_t FinishedDownload
	{
		// Synchronized locks the instance, so two threads adding at once cannot both read the old
		// list and lose one addition; the other three events work the same way.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.mFinishedDownloadHandlers = (FinishedDownload_t)Delegate.Combine(this.mFinishedDownloadHandlers, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.mFinishedDownloadHandlers = (FinishedDownload_t)Delegate.Remove(this.mFinishedDownloadHandlers, value);
		}
	}

	/// <summary>
	/// The field is read once into a local, so a handler removed on another thread between the null
	/// check and the call cannot make the call hit null; handlers run in subscription order, and
	/// one that throws stops the rest.
	/// </summary>
	[SpecialName]
	protected virtual unsafe void raise_FinishedDownload(Download_t* aDownload)
	{
		FinishedDownload_t handler = this.mFinishedDownloadHandlers;
		if (handler != null)
		{
			handler(aDownload);
		}
	}

	public virtual event FinishedDownloadWithError_t FinishedDownloadWithError
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.mFinishedDownloadWithErrorHandlers = (FinishedDownloadWithError_t)Delegate.Combine(this.mFinishedDownloadWithErrorHandlers, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.mFinishedDownloadWithErrorHandlers = (FinishedDownloadWithError_t)Delegate.Remove(this.mFinishedDownloadWithErrorHandlers, value);
		}
	}

	[SpecialName]
	protected virtual unsafe void raise_FinishedDownloadWithError(Download_t* aDownload, uint aErrorCode)
	{
		FinishedDownloadWithError_t handler = this.mFinishedDownloadWithErrorHandlers;
		if (handler != null)
		{
			handler(aDownload, aErrorCode);
		}
	}

	public virtual event StartedDownload_t StartedDownload
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.mStartedDownloadHandlers = (StartedDownload_t)Delegate.Combine(this.mStartedDownloadHandlers, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.mStartedDownloadHandlers = (StartedDownload_t)Delegate.Remove(this.mStartedDownloadHandlers, value);
		}
	}

	[SpecialName]
	protected virtual unsafe void raise_StartedDownload(Download_t* aDownload)
	{
		StartedDownload_t handler = this.mStartedDownloadHandlers;
		if (handler != null)
		{
			handler(aDownload);
		}
	}

	public virtual event CancelledDownloads_t CancelledDownloads
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.mCancelledDownloadsHandlers = (CancelledDownloads_t)Delegate.Combine(this.mCancelledDownloadsHandlers, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.mCancelledDownloadsHandlers = (CancelledDownloads_t)Delegate.Remove(this.mCancelledDownloadsHandlers, value);
		}
	}

	[SpecialName]
	protected virtual unsafe void raise_CancelledDownloads(ahz* aDownloads)
	{
		CancelledDownloads_t handler = this.mCancelledDownloadsHandlers;
		if (handler != null)
		{
			handler(aDownloads);
		}
	}

	/// <summary>
	/// A subclass that overrides a raise_ method sees every notification before, or instead of, the
	/// subscribed handlers.
	/// </summary>
	public unsafe void OnFinishedDownload(Download_t* aDownload)
	{
		raise_FinishedDownload(aDownload);
	}

	public unsafe void OnFinishedDownloadWithError(Download_t* aDownload, uint aErrorCode)
	{
		raise_FinishedDownloadWithError(aDownload, aErrorCode);
	}

	public unsafe void OnStartedDownload(Download_t* aDownload)
	{
		raise_StartedDownload(aDownload);
	}

	public unsafe void OnCancelledDownloads(ahz* aDownloads)
	{
		raise_CancelledDownloads(aDownloads);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				abnm();
			}
			finally
			{
				((IDisposable)mObserver).Dispose();
			}
		}
	}

	/// <summary>
	/// SuppressFinalize keeps the runtime from finalizing an object that is already disposed.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
