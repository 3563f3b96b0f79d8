using System;
using System.ComponentModel;

namespace bc
{
    partial class DeviceAdventureNotifier_t : IDisposable
    {
        static readonly Object mSyncLock = new Object();
        private static DeviceAdventureNotifier_t mInstance;

        private BackgroundWorker mWorker;

        private void DisposeData()
        {
        }

        /// <summary>
        /// Must run before the worker is used; until then mWorker is null. Calling it again
        /// replaces the worker without disposing the old one.
        /// </summary>
        public void Initialize()
        {
            mWorker = new BackgroundWorker();
            // Cancellation must be enabled here, or CancelAsync on this worker throws.
            mWorker.WorkerSupportsCancellation = true;
            mWorker.DoWork += new DoWorkEventHandler(HandleWorkerStart);
            mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleWorkerComplete);
        }

        /// <summary>
        /// The worker's body. Nothing in the program hands the worker a job (no RunWorkerAsync),
        /// so it keeps only the worker's contract: a cancelled run reports itself cancelled.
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

        public static DeviceAdventureNotifier_t Instance
        {
            get
            {
                // Same double-checked lazy creation as the other singletons, on this class's own
                // lock.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new DeviceAdventureNotifier_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        private DeviceAdventureNotifier_t()
        {
        }

        /// <summary>
        /// DisposeData does nothing here, so the worker itself is not released by disposal.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
