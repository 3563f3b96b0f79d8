using System;
using System.ComponentModel;

namespace bc
{
	/// <summary>
	/// Asks the unit info service whether a device's preloaded maps have an update, off the UI
	/// thread, and reports each answer on the thread that asked.
	/// </summary>
	internal class UnitInfoClient_t
	{
		public delegate void DevicePreloadedMapUpdateInfoFetchedHandler_t(uint aUnitId, bool aUpdateAvailable);

		public event DevicePreloadedMapUpdateInfoFetchedHandler_t DevicePreloadedMapUpdateInfoFetched;

		public void RequestDevicePreloadedMapUpdateInfo(uint aUnitId)
		{
			BackgroundWorker vWorker = new BackgroundWorker();
			vWorker.DoWork += delegate(object aSender, DoWorkEventArgs aArgs)
			{
				aArgs.Result = Module1.FetchDevicePreloadedMapUpdateInfo(aUnitId);
			};
			vWorker.RunWorkerCompleted += delegate(object aSender, RunWorkerCompletedEventArgs aArgs)
			{
				vWorker.Dispose();
				// A failed request counts as no update.
				bool vUpdateAvailable = aArgs.Error == null && (bool)aArgs.Result;
				DevicePreloadedMapUpdateInfoFetchedHandler_t vHandler = DevicePreloadedMapUpdateInfoFetched;
				if (vHandler != null)
				{
					vHandler(aUnitId, vUpdateAvailable);
				}
			};
			vWorker.RunWorkerAsync();
		}
	}
}
