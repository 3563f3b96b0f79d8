using System.ComponentModel;

namespace bc
{
	partial class DeviceAdventureNotifier_t
	{
		/// <summary>
		/// The worker's body. Nothing in the program hands the worker a job (no RunWorkerAsync,
		/// and no device adventure notification is ever built), so it keeps only the worker's
		/// contract: a cancelled run reports itself cancelled.
		/// </summary>
		private void HandleWorkerStart(object aSender, DoWorkEventArgs aArgs)
		{
			aArgs.Cancel = mWorker.CancellationPending;
		}

		/// <summary>
		/// As the device finders do, a failure in the worker is raised again on the thread that
		/// handles completion.
		/// </summary>
		private void HandleWorkerComplete(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			if (aArgs.Error != null)
			{
				throw aArgs.Error;
			}
		}
	}
}
