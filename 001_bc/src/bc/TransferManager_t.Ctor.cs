using System.Collections.Generic;

namespace bc
{
	partial class TransferManager_t
	{
		/// <summary>
		/// The one manager (Instance) starts with no transfers and its own hold on the
		/// asynchronous file transfer.
		/// </summary>
		private TransferManager_t()
		{
			mTransfers = new List<TransferManager_t.Transfer_t>();
			mAsyncFileTransfer = new avj();
		}
	}
}
