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
        /// Runs on the worker: the device handed to it is searched for adventures that could be
        /// made from its data; the device is the result when there are some.
        /// </summary>
        private void HandleWorkerStart(object aSender, DoWorkEventArgs aArgs)
        {
            DataDevice_t device = aArgs.Argument as DataDevice_t;
            aArgs.Result = (device != null && Module1.HasPossibleAdventures(device)) ? device : null;
            if (mWorker.CancellationPending)
            {
                aArgs.Cancel = true;
            }
        }

        /// <summary>
        /// A device with possible adventures is named in a notification, unless the user turned
        /// those off.
        /// </summary>
        private void HandleWorkerComplete(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            if (aArgs.Cancelled || aArgs.Error != null)
            {
                return;
            }
            DataDevice_t device = aArgs.Result as DataDevice_t;
            if (device != null && DeviceAdventureNotification_t.ShouldDisplay())
            {
                Module1.ShowDeviceAdventureNotification(device);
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
