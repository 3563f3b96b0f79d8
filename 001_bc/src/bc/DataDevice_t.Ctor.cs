using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    internal abstract partial class DataDevice_t
    {
        /// <summary>
        /// A data device starts with no database (Database sets one), empty overlay queues and the
        /// update timer that sends the device's data once changes stop for one interval.
        /// </summary>
        protected unsafe DataDevice_t()
        {
            mPhysicalDevice = new DevicePointer();
            mGfiDatabase = new DatabasePointer();
            mDataStore = new DataStorePointer();
            mQueuedKovls = new KmlOverlayQueuePointer(Module1.ConstructCustomOverlayList((Standard.CustomOverlayList*)Module1.@new(8u)));
            mQueuedJovls = new JnxOverlayQueuePointer(Module1.ConstructJnxOverlaysSet((Standard.JnxOverlaysSet*)Module1.@new(8u)));
            mFolderDatabaseImpl = new FolderDatabasePointer();
            mSendLocations = new Dictionary<string, string>();
            mUpdateTimer = new Timer();
            mUpdateTimer.Tick += new EventHandler(HandleTimeout);
        }

        /// <summary>
        /// The device's own user data store (made with its database), where what is sent to the
        /// device goes and what is received from it comes from.
        /// </summary>
        public override unsafe DataStore_t* DataStore
        {
            get { return mDataStore.Get(); }
        }

        /// <summary>
        /// Overlays of the merged data that are still downloading wait in the queues and go to the
        /// device as they complete; the overlay events are followed while any wait.
        /// </summary>
        private unsafe void QueueIncompleteOverlays(gdb.Database_t* aData)
        {
            bool wasQueued = HasQueuedOverlayTransfer();
            Module1.QueueIncompleteOverlays((Standard.KmlOverlayTree*)mQueuedKovls.op_MemberSelection(), (Standard.JnxOverlayTree*)mQueuedJovls.op_MemberSelection(), aData);
            if (!wasQueued && HasQueuedOverlayTransfer())
            {
                SubscribeToOverlayEvents();
            }
        }
    }
}
