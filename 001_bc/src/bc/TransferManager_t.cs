/*
 * Keeps a process-wide list of file transfers keyed by destination path, each owning a progress
 * control that reports to this manager as its listener. FileTransferStarted adds an entry,
 * Progress looks one up by path, HasPendingTransfers checks for any unfinished one, and
 * UIEventsCompleted drops the entry whose control finished. Instance creates the single manager
 * lazily under a lock.
 */
using System;
using clr;
using System.Collections.Generic;
using msclr;
using ProgressControl_t = NativeInterop.ProgressControl_t;

namespace bc
{
	partial class TransferManager_t : ProgressControl_t.Listener_t, IDisposable
	{
		static readonly object mSyncLock = new object();

		private readonly List<TransferManager_t.Transfer_t> mTransfers;

		private readonly avj mAsyncFileTransfer;

		private static TransferManager_t mInstance;

		public void FileTransferStarted(string aDestinationFilePath)
		{
			this.mTransfers.Add(new TransferManager_t.Transfer_t(aDestinationFilePath));
		}

		public bool HasPendingTransfers
		{
			get
			{
				foreach (TransferManager_t.Transfer_t current in this.mTransfers) {
					// A transfer counts as pending until its progress value reaches 100.
					if (current.Progress.Value < 100) {
						return true;
					}
				}
				return false;
			}
		}

		public ProgressControl_t Progress(string aDestinationFilePath)
		{
			foreach (TransferManager_t.Transfer_t current in this.mTransfers) {
				if (current.DestinationPath == aDestinationFilePath) {
					return current.Progress;
				}
			}
			return null;
		}

		public static TransferManager_t Instance
		{
			get
			{
				// Checked again inside the lock so two threads racing here create only one
				// manager.
				if (bc.TransferManager_t.mInstance == null) {
					msclr.@lock @lock = new msclr.@lock(bc.TransferManager_t.mSyncLock);
					try {
						if (bc.TransferManager_t.mInstance == null) {
							bc.TransferManager_t.mInstance = new TransferManager_t();
						}
					}
					finally {
						((IDisposable)@lock).Dispose();
					}
				}
				return bc.TransferManager_t.mInstance;
			}
		}

		public virtual void UIEventsCompleted(ProgressControl_t aProgress)
		{
			foreach (TransferManager_t.Transfer_t current in this.mTransfers) {
				if (current.Progress == aProgress) {
					// Break right after Remove, since continuing a foreach over a changed list
					// would throw.
					this.mTransfers.Remove(current);
					break;
				}
			}
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing) {
				try {
				}
				finally {
					this.mAsyncFileTransfer.Dispose();
				}
			}
		}

		public void aagd()
		{
		}

		private class Transfer_t
		{
			private string mDestinationFilePath;

			private ProgressControl_t mProgress;

			public ProgressControl_t Progress
			{
				get
				{
					return this.mProgress;
				}
			}

			public string DestinationPath
			{
				get
				{
					return this.mDestinationFilePath;
				}
			}

			public unsafe Transfer_t(string aDestinationFilePath)
			{
				this.mDestinationFilePath = aDestinationFilePath;
				TransferManager_t instance = bc.TransferManager_t.Instance;
				// Passing the manager as listener is what routes UIEventsCompleted back here to
				// remove this entry.
				this.mProgress = new ProgressControl_t(Module1.vli(), instance);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
