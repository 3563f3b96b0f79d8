/*
 * Base for devices that hold user data. It keeps the device's native database, plus a journaled
 * data store and a folder database built over it, and sends changes through the subclass's
 * transfer hooks. A timer batches the sends: UpdateDatabase restarts it and HandleTimeout sends,
 * while edits made during a send only set mPendingChanges, which FinishedSending turns into one
 * more timer run. The overlay event handlers keep the two overlay queues in step with renames,
 * erasures and finished downloads, and drop the subscription once both queues are empty. Database
 * swaps all native objects in a fixed order, and Dispose undoes the registrations before freeing
 * the members.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using NativeInterop;
using bc;
using gdb;
using gdx;
using jnl;

namespace bc
{
    internal abstract partial class DataDevice_t : Device_t
    {
        /// <summary>
        /// Counted reference to the physical device. PhysicalDevicePtr hands out further references
        /// to it, and Dispose releases this one last.
        /// </summary>
        protected readonly DevicePointer mPhysicalDevice;
        /// <summary>
        /// The native database, registered with the journal manager while it is set. Database swaps
        /// it, and HasFolderDatabase and GdbDatabase check it for null.
        /// </summary>
        protected readonly DatabasePointer mGfiDatabase;
        /// <summary>
        /// Null until Database first installs a store. HasShutdown, HandleTimeout and
        /// FinishedSendingWithError each check it before acting on it.
        /// </summary>
        protected readonly DataStorePointer mDataStore;
        /// <summary>
        /// Batching timer for sends: each UpdateDatabase restarts it, and HandleTimeout handles its
        /// tick. Destroy stops it, unhooks it, disposes it and sets it to null.
        /// </summary>
        protected Timer mUpdateTimer;
        /// <summary>
        /// Set when UpdateDatabase arrives while a send is running, so FinishedSending restarts the
        /// timer once instead of sending mid-transfer. A send error or a timer tick clears it.
        /// </summary>
        protected bool mPendingChanges;
        /// <summary>
        /// True from the moment HandleTimeout starts a send until FinishedSending or
        /// FinishedSendingWithError. While it is set, HasPendingTransfersToDevice reports true.
        /// </summary>
        protected bool mSendToDeviceInProgress;

        /// <summary>
        /// Overlays waiting to be sent, one queue per overlay kind. The event handlers rename and
        /// erase entries in these queues.
        /// </summary>
        protected readonly KmlOverlayQueuePointer mQueuedKovls;
        protected readonly JnxOverlayQueuePointer mQueuedJovls;
        /// <summary>
        /// Folder view over mGfiDatabase. Database rebuilds it whenever the database changes, and
        /// Destroy detaches it.
        /// </summary>
        protected readonly FolderDatabasePointer mFolderDatabaseImpl;
        protected DeviceLimits_t mDeviceLimits;

        /// <summary>
        /// Maps a transfer keyword to a location. AddSendLocation keeps one entry per keyword.
        /// </summary>
        private IDictionary<string, string> mSendLocations;

        public abstract gdx.DeviceType_t DeviceType();
        protected abstract void CreateTransferAlgorithm();
        protected abstract unsafe GpsDataTransfer_t* TransferAlgorithm();

        /// <summary>
        /// The subclass hooks work in pairs: ReceiveData calls PrepareForReceive and then
        /// StartReceiveTransfer, and SendData calls PrepareForSend and then StartSendTransfer.
        /// </summary>
        protected abstract void PrepareForReceive();
        protected abstract void StartReceiveTransfer();

        protected abstract void PrepareForSend();
        protected abstract void StartSendTransfer();

        /// <summary>
        /// Gives the caller a new wrapper that holds its own reference to the physical device. The
        /// caller must dispose that wrapper to drop the reference.
        /// </summary>
        public void PhysicalDevicePtr(ref DevicePointer aDevice)
        {
            uint coverage = 0u;
            DevicePointer device = new DevicePointer(this.mPhysicalDevice);
            bool coverage2 = false;
            try
            {
                coverage = 1u;
                aDevice = device;
                coverage2 = true;
            }
            finally
            {
                if (!coverage2)
                {
                    // Runs only if the body stopped before finishing. The mask clears the low bit
                    // that recorded the wrapper, so the cleanup runs once.
                    if ((coverage & 1u) != 0u)
                    {
                        coverage &= 4294967294u;
                        ((System.IDisposable)aDevice).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the device's database and rebuilds everything built over it, and ignores a null
        /// aValue. The current database and store move into oldDatabase and oldDataStore, which
        /// leaves the members null. The old objects are let go only after the new store and folder
        /// database are in place and the display group is updated. Release empties aValue, so the
        /// caller's wrapper no longer holds the database afterward.
        /// </summary>
        public unsafe void Database(DatabasePointer aValue)
        {
            DatabasePointer oldDatabase = null;
            DataStorePointer oldDataStore = null;
            if (!aValue.op_LogicalNot())
            {
                DatabasePointer databaseCopy = new DatabasePointer(this.mGfiDatabase);
                bool coverage = false;
                try
                {
                    oldDatabase = databaseCopy;
                    DataStorePointer dataStoreCopy = new DataStorePointer(this.mDataStore);
                    bool coverage2 = false;
                    try
                    {
                        oldDataStore = dataStoreCopy;
                        this.mGfiDatabase.Reset(aValue.Release());
                        // oldDatabase holds the previous pointer, because the move left
                        // mGfiDatabase empty until the Reset just above.
                        Module1.UnregisterJournalDatabase(Module1.GetJournalManager(), (jnl.SuperjournalDbIntf_t*)oldDatabase.Get());
                        // Raw allocation for the store. If the constructor throws, the finally
                        // deletes the memory because coverage3 is still false. A null allocation
                        // leaves the store null.
                        JournaledDeviceDataStore_t* ptr = (JournaledDeviceDataStore_t*)Module1.@new(16u);
                        bool coverage3 = false;
                        JournaledDeviceDataStore_t* dataStore_t;
                        try
                        {
                            if (ptr != null)
                            {
                                dataStore_t = Module1.ConstructDeviceDataStore(ptr, DatabasePointer.op_PointerDereference(this.mGfiDatabase), this);
                                coverage3 = true;
                            }
                            else
                            {
                                dataStore_t = null;
                                coverage3 = true;
                            }
                        }
                        finally
                        {
                            if (!coverage3)
                            {
                                Module1.delete((void*)ptr);
                            }
                        }
                        // From here HasShutdown reports false, unless the allocation came back
                        // null.
                        this.mDataStore.Reset((DataStore_t*)dataStore_t);
                        // Registered only after the new store exists, which mirrors the
                        // unregistering of the old database above.
                        Module1.RegisterJournalDatabase(Module1.GetJournalManager(), (jnl.SuperjournalDbIntf_t*)this.mGfiDatabase.Get());
                        this.UpdateListeningDatabase();
                        // The folder database is detached, rebuilt over the new database with the
                        // same guarded allocation as the store, and then attached again.
                        Module1.DetachFolderDatabase(this.mFolderDatabaseImpl.op_MemberSelection());
                        FolderDatabaseImpl_t* ptr2 = (FolderDatabaseImpl_t*)Module1.@new(32u);
                        bool coverage4 = false;
                        FolderDatabaseImpl_t* folderDatabaseImpl_t;
                        try
                        {
                            if (ptr2 != null)
                            {
                                folderDatabaseImpl_t = Module1.ConstructFolderDatabase(ptr2, DatabasePointer.op_PointerDereference(this.mGfiDatabase), this);
                                coverage4 = true;
                            }
                            else
                            {
                                folderDatabaseImpl_t = null;
                                coverage4 = true;
                            }
                        }
                        finally
                        {
                            if (!coverage4)
                            {
                                Module1.delete((void*)ptr2);
                            }
                        }
                        this.mFolderDatabaseImpl.Reset(folderDatabaseImpl_t);
                        Module1.AttachFolderDatabase(this.mFolderDatabaseImpl.op_MemberSelection(), this, false);
                        Module1.GetDisplayGroupManager().UpdateDisplayGroup(this);
                        // The old objects go only now, the store before the database, reversing
                        // the order they were built in. Reset(null) empties both wrappers before
                        // the Dispose calls below.
                        oldDataStore.Reset(null);
                        oldDatabase.Reset(null);
                        coverage2 = true;
                    }
                    finally
                    {
                        // Each old wrapper is disposed exactly once: here if the body throws, and
                        // otherwise right after the try.
                        if (!coverage2)
                        {
                            ((global::System.IDisposable)oldDataStore).Dispose();
                        }
                    }
                    ((global::System.IDisposable)oldDataStore).Dispose();
                    coverage = true;
                }
                finally
                {
                    if (!coverage)
                    {
                        ((global::System.IDisposable)oldDatabase).Dispose();
                    }
                }
                ((global::System.IDisposable)oldDatabase).Dispose();
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool HasShutdown()
        {
            // True while no data store is held, which includes the time before Database first
            // installs one.
            return this.mDataStore.Get() == null;
        }

        public unsafe void CheckDeviceLimits([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aCheckRouteLimitations, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aCheckRouteViaLimitations, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aCheckTrackLimitations, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aCheckWaypointLimiations)
        {
            // The limits are copied to a local and passed with the native database, which is null
            // when no database is set.
            DeviceLimits_t deviceLimits_t = this.mDeviceLimits;
            Module1.CheckDatabaseLimits(this.GdbDatabase(), deviceLimits_t, aCheckRouteLimitations, aCheckRouteViaLimitations, aCheckTrackLimitations, aCheckWaypointLimiations);
        }

        public DeviceLimits_t DeviceLimits()
        {
            return this.mDeviceLimits;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool UnlockJnxOverlays(gdb.Database_t* aDatabase)
        {
            // The lock check runs only when the int at offset 228 of the database is nonzero. Only
            // when both conditions hold does the unlock dialog decide the result; otherwise the
            // answer is true. Because the base HasLockedOverlays returns false, a device that does
            // not override it never shows the dialog.
            if (*(int*)((nint)aDatabase + 228) != 0 && this.HasLockedOverlays(aDatabase))
            {
                return Module1.ShowBirdsEyeUnlockDialog(this, aDatabase, true);
            }
            return true;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool HasLockedOverlays(gdb.Database_t* aDatabase)
        {
            return false;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsOverlayLocked(gdb.JnxOverlayData_t* aOverlay)
        {
            return false;
        }

        /// <summary>
        /// Children are created in the parent group. The call goes to Parent when it is a
        /// GroupTag_t, and null comes back for any other parent or for none.
        /// </summary>
        public override DisplayGroup_t CreateChild(string aBaseName)
        {
            GroupTag_t groupTag_t = base.Parent as GroupTag_t;
            if (groupTag_t != null)
            {
                return groupTag_t.CreateChild(aBaseName);
            }
            return null;
        }

        public override DisplayGroup_t CreateChild()
        {
            return this.CreateChild(string.Empty);
        }

        /// <summary>
        /// The data is adjusted for this device, and its incomplete overlays are queued, before the
        /// base merge takes it in. The overload below keeps the same order.
        /// </summary>
        public override unsafe void Merge(gdb.Database_t* aData)
        {
            Module1.AdjustMergeDataForDevice(this, aData);
            Module1.PrepareMergeData(aData);
            QueueIncompleteOverlays(aData);
            base.Merge(aData);
        }

        public override unsafe void Merge(DisplayGroup_t aSource, gdb.Database_t* aData)
        {
            Module1.AdjustMergeDataForDevice(this, aData);
            Module1.PrepareMergeData(aData);
            QueueIncompleteOverlays(aData);
            base.Merge(aSource, aData);
        }

        public override Device_t.Class_t Class
        {
            get
            {
                return Device_t.Class_t.eData;
            }
        }

        public virtual gdx.UserDataTransferType_t UserDataTransferType()
        {
            return default(gdx.UserDataTransferType_t);
        }

        public virtual string AdventuresPath()
        {
            return string.Empty;
        }

        /// <summary>
        /// The interval is in milliseconds, as for any Windows Forms timer. mUpdateTimer is null
        /// after Destroy, so this method and UpdateDatabase must run before Destroy.
        /// </summary>
        public void SetUpdateInterval(int aInterval)
        {
            this.mUpdateTimer.Interval = aInterval;
        }

        /// <summary>
        /// Stop followed by Start restarts the countdown, so a burst of edits gives one send an
        /// interval after the last edit. For example, with a 1000 ms interval, edits at 0, 400 and
        /// 900 ms give a single tick at 1900 ms. During a send the timer is left alone and the
        /// change is only flagged. SendPending is raised in both cases.
        /// </summary>
        public void UpdateDatabase()
        {
            if (this.mSendToDeviceInProgress)
            {
                this.mPendingChanges = true;
            }
            else
            {
                this.mUpdateTimer.Stop();
                this.mUpdateTimer.Start();
            }
            this.raise_SendPending(this);
        }

        /// <summary>
        /// True once Database has installed a native database.
        /// </summary>
        public override unsafe bool HasFolderDatabase
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int result;
                if (this.mGfiDatabase.Get() == null)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
                return (byte)result != 0;
            }
        }

        /// <summary>
        /// Initialize is where the subclass creates its transfer algorithm.
        /// </summary>
        public override void Initialize()
        {
            this.CreateTransferAlgorithm();
        }

        /// <summary>
        /// Reports any work still headed to the device: a running send, a timer counting down, or a
        /// queued overlay. For example, right after UpdateDatabase the timer is enabled, so this is
        /// true even before a send starts.
        /// </summary>
        public override bool HasPendingTransfersToDevice
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (this.mSendToDeviceInProgress)
                {
                    return true;
                }
                Timer updateTimer = this.mUpdateTimer;
                if (updateTimer != null && updateTimer.Enabled)
                {
                    return true;
                }
                return this.HasQueuedOverlayTransfer();
            }
        }

        /// <summary>
        /// Ends a send. A change flagged during the send restarts the timer now, so it reaches the
        /// device one interval later. SendFinished is raised after that decision.
        /// </summary>
        public virtual void FinishedSending()
        {
            this.mSendToDeviceInProgress = false;
            if (this.mPendingChanges)
            {
                this.mPendingChanges = false;
                this.mUpdateTimer.Start();
            }
            this.raise_SendFinished(this);
        }

        /// <summary>
        /// Pending changes are dropped rather than resent. When a store exists, the device's data
        /// is received again, so the store is read back from the device after the failed send.
        /// </summary>
        public virtual unsafe void FinishedSendingWithError()
        {
            this.mSendToDeviceInProgress = false;
            this.mPendingChanges = false;

            if (this.mDataStore.Get() != null)
            {
                this.ReceiveData();
            }
            this.raise_SendFinishedWithError(this);
        }

        /// <summary>
        /// Pairs with ReceiveData, which marked the group not ready. The group becomes ready again
        /// on success and on error alike.
        /// </summary>
        public virtual void FinishedReceiving()
        {
            Module1.GetDisplayGroupManager().DisplayGroupIsReady(this);
            this.raise_ReceiveFinished(this);
        }

        public virtual void FinishedReceivingWithError()
        {
            Module1.GetDisplayGroupManager().DisplayGroupIsReady(this);
            this.raise_ReceiveFinishedWithError(this);
        }

        /// <summary>
        /// The group is marked not ready before the subclass prepares and starts the receive. Only
        /// FinishedReceiving or FinishedReceivingWithError mark it ready again.
        /// </summary>
        protected void ReceiveData()
        {
            Module1.GetDisplayGroupManager().DisplayGroupIsNotReady(this);
            this.PrepareForReceive();
            this.StartReceiveTransfer();
        }

        /// <summary>
        /// Removing before adding replaces an existing keyword's location, where Add alone would
        /// throw ArgumentException for a duplicate key. For example, adding the same keyword with
        /// location A and then B leaves only B.
        /// </summary>
        protected unsafe void AddSendLocation(Standard.NativeString* aXferKeyword, string aLocation)
        {
            string key = Module1.ToManagedString(aXferKeyword);
            this.mSendLocations.Remove(key);
            this.mSendLocations.Add(key, aLocation);
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        protected virtual bool CheckWriteProtect()
        {
            return true;
        }

        /// <summary>
        /// One tick gives one send: the timer stops and the pending flag clears first. The
        /// in-progress flag is set before SendData, so edits made during the send are only flagged.
        /// With no data store nothing is sent, and the flag stays false.
        /// </summary>
        private unsafe void HandleTimeout(object myObject, EventArgs myEventArgs)
        {
            this.mUpdateTimer.Stop();
            this.mPendingChanges = false;
            if (this.mDataStore.Get() != null)
            {
                this.mSendToDeviceInProgress = true;
                this.SendData();
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool HasQueuedOverlayTransfer()
        {
            int result;
            if (*(int*)((nint)this.mQueuedKovls.op_MemberSelection() + 4L) == 0 && *(int*)((nint)this.mQueuedJovls.op_MemberSelection() + 4L) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return (byte)result != 0;
        }

        /// <summary>
        /// Drops one queued JNX overlay. SendCancelled is raised only when nothing else is headed
        /// to the device, and the events are unsubscribed once both queues are empty.
        /// </summary>
        private unsafe void AbortTransfer(gdb.JnxOverlayDataId_t* aOverlay)
        {
            Module1.EraseQueuedJnxOverlay((Standard.JnxOverlayTree*)this.mQueuedJovls.op_MemberSelection(), aOverlay);
            if (!this.HasPendingTransfersToDevice)
            {
                this.raise_SendCancelled(this);
            }
            if (!this.HasQueuedOverlayTransfer())
            {
                this.UnsubscribeFromOverlayEvents();
            }
        }

        /// <summary>
        /// The same steps for one queued KML overlay.
        /// </summary>
        private unsafe void AbortTransfer(gdb.KmlOverlayDataId_t* aOverlay)
        {
            Module1.EraseQueuedKmlOverlay((Standard.KmlOverlayTree*)this.mQueuedKovls.op_MemberSelection(), aOverlay);
            if (!this.HasPendingTransfersToDevice)
            {
                this.raise_SendCancelled(this);
            }
            if (!this.HasQueuedOverlayTransfer())
            {
                this.UnsubscribeFromOverlayEvents();
            }
        }

        /// <summary>
        /// Adds one handler to each of six events. UnsubscribeFromOverlayEvents removes the same
        /// six, and removing through new delegates works because delegates to the same method on
        /// the same object compare equal.
        /// </summary>
        private unsafe void SubscribeToOverlayEvents()
        {
            Module1.GetOverlayManager().KmlOverlayCompleted += new KmlOverlayDownloadHandler_t(this.HandleOverlayCompleted);
            Module1.GetDataManager().AllData.DatabaseEvents.KmlOverlayDataChangeKey += new DatabaseKmlOverlayDataChangeKeyEventHandler_t(this.HandleKmlOverlayDataChangeKey);
            Module1.GetDataManager().AllData.DatabaseEvents.KmlOverlayDataErase += new DatabaseKmlOverlayDataEraseEventHandler_t(this.HandleKmlOverlayDataErase);
            Module1.GetDataManager().AllData.DatabaseEvents.JnxOverlayDataChangeKey += new DatabaseJnxOverlayDataChangeKeyEventHandler_t(this.HandleJnxOverlayDataChangeKey);
            Module1.GetDataManager().AllData.DatabaseEvents.JnxOverlayDataErase += new DatabaseJnxOverlayDataEraseEventHandler_t(this.HandleJnxOverlayDataErase);
            Module1.GetDataManager().AllData.DatabaseEvents.BulkErase += new DatabaseBulkEraseHandler_t(this.HandleBulkErase);
        }

        private unsafe void UnsubscribeFromOverlayEvents()
        {
            Module1.GetOverlayManager().KmlOverlayCompleted -= new KmlOverlayDownloadHandler_t(this.HandleOverlayCompleted);
            Module1.GetDataManager().AllData.DatabaseEvents.KmlOverlayDataChangeKey -= new DatabaseKmlOverlayDataChangeKeyEventHandler_t(this.HandleKmlOverlayDataChangeKey);
            Module1.GetDataManager().AllData.DatabaseEvents.KmlOverlayDataErase -= new DatabaseKmlOverlayDataEraseEventHandler_t(this.HandleKmlOverlayDataErase);
            Module1.GetDataManager().AllData.DatabaseEvents.JnxOverlayDataChangeKey -= new DatabaseJnxOverlayDataChangeKeyEventHandler_t(this.HandleJnxOverlayDataChangeKey);
            Module1.GetDataManager().AllData.DatabaseEvents.JnxOverlayDataErase -= new DatabaseJnxOverlayDataEraseEventHandler_t(this.HandleJnxOverlayDataErase);
            Module1.GetDataManager().AllData.DatabaseEvents.BulkErase -= new DatabaseBulkEraseHandler_t(this.HandleBulkErase);
        }

        /// <summary>
        /// The device's user data: the native database that the device database object holds 76
        /// bytes in, as the receive path reads it. Null before a database is set.
        /// </summary>
        public unsafe gdb.Database_t* GdbDatabase()
        {
            if (this.mGfiDatabase.Get() == null)
            {
                return null;
            }
            return *(gdb.Database_t**)((byte*)this.mGfiDatabase.Get() + 76);
        }

        /// <summary>
        /// The lists that show this device read its database through the selection, so they are
        /// told to read it again once the database is replaced.
        /// </summary>
        private unsafe void UpdateListeningDatabase()
        {
            if (Module1.GetSelection().SelectedDisplayGroup() == this)
            {
                Module1.GetSelection().InvalidateDisplayedData();
            }
        }

        /// <summary>
        /// Sends the device database to the device, as ReceiveData reads it back.
        /// </summary>
        protected void SendData()
        {
            this.PrepareForSend();
            this.StartSendTransfer();
        }

        /// <summary>
        /// A queued overlay whose download completed is sent with the next update.
        /// </summary>
        private unsafe void HandleOverlayCompleted(gdb.KmlOverlayDataId_t* aOverlayDataId)
        {
            Module1.EraseQueuedKmlOverlay((Standard.KmlOverlayTree*)this.mQueuedKovls.op_MemberSelection(), aOverlayDataId);
            this.UpdateDatabase();
            if (!this.HasQueuedOverlayTransfer())
            {
                this.UnsubscribeFromOverlayEvents();
            }
        }

        /// <summary>
        /// An overlay whose key changes stays queued under its new key, so a later erase or a
        /// finished download still finds it.
        /// </summary>
        private unsafe void HandleKmlOverlayDataChangeKey(Database.KmlOverlayDataId_t* aOldKey, Database.KmlOverlayDataId_t* aNewKey)
        {
            Module1.RenameQueuedKmlOverlay((Standard.KmlOverlayTree*)this.mQueuedKovls.op_MemberSelection(), (gdb.KmlOverlayDataId_t*)aOldKey, (gdb.KmlOverlayDataId_t*)aNewKey);
        }

        /// <summary>
        /// An overlay erased before it was sent is no longer sent.
        /// </summary>
        private unsafe void HandleKmlOverlayDataErase(Database.KmlOverlayDataId_t* aOverlayId)
        {
            this.AbortTransfer((gdb.KmlOverlayDataId_t*)aOverlayId);
        }

        private unsafe void HandleJnxOverlayDataChangeKey(Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey)
        {
            Module1.RenameQueuedJnxOverlay((Standard.JnxOverlayTree*)this.mQueuedJovls.op_MemberSelection(), (gdb.JnxOverlayDataId_t*)aOldKey, (gdb.JnxOverlayDataId_t*)aNewKey);
        }

        private unsafe void HandleJnxOverlayDataErase(Database.JnxOverlayDataId_t* aOverlayId)
        {
            this.AbortTransfer((gdb.JnxOverlayDataId_t*)aOverlayId);
        }

        /// <summary>
        /// Every erased overlay leaves the queues, with the same end as a single abort.
        /// </summary>
        private unsafe void HandleBulkErase(Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
        {
            Module1.EraseQueuedKmlOverlays((Standard.KmlOverlayTree*)this.mQueuedKovls.op_MemberSelection(), aKovls);
            Module1.EraseQueuedJnxOverlays((Standard.JnxOverlayTree*)this.mQueuedJovls.op_MemberSelection(), aJovls);
            if (!this.HasPendingTransfersToDevice)
            {
                this.raise_SendCancelled(this);
            }
            if (!this.HasQueuedOverlayTransfer())
            {
                this.UnsubscribeFromOverlayEvents();
            }
        }

        /// <summary>
        /// Stops sending and takes the device's database off the journal and folder machinery
        /// before the native members are freed.
        /// </summary>
        private unsafe void Destroy()
        {
            // The tick handler is removed before the timer is disposed. The field is set to null
            // so that a second Destroy skips this block.
            if (this.mUpdateTimer != null)
            {
                this.mUpdateTimer.Stop();
                this.mUpdateTimer.Tick -= new EventHandler(this.HandleTimeout);
                this.mUpdateTimer.Dispose();
                this.mUpdateTimer = null;
            }
            // Both queue objects must exist before HasQueuedOverlayTransfer reads them. The events
            // are dropped only while something is still queued, because emptying a queue has
            // already unsubscribed them.
            if (this.mQueuedKovls.op_MemberSelection() != null && this.mQueuedJovls.op_MemberSelection() != null && this.HasQueuedOverlayTransfer())
            {
                this.UnsubscribeFromOverlayEvents();
            }
            // The detach and the unregister each run only for a member that is set, so Destroy
            // also works on a device whose database was never set.
            if (this.mFolderDatabaseImpl.op_MemberSelection() != null)
            {
                Module1.DetachFolderDatabase(this.mFolderDatabaseImpl.op_MemberSelection());
            }
            if (this.mGfiDatabase.Get() != null)
            {
                Module1.UnregisterJournalDatabase(Module1.GetJournalManager(), (jnl.SuperjournalDbIntf_t*)this.mGfiDatabase.Get());
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Destroy runs first, while the native members still exist. Every later step sits in a
            // finally, so each member is disposed even when an earlier step throws, and the
            // physical device reference goes last.
            if (disposing)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            ((System.IDisposable)this.mFolderDatabaseImpl).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((System.IDisposable)this.mQueuedJovls).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((System.IDisposable)this.mQueuedKovls).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((System.IDisposable)this.mDataStore).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            ((System.IDisposable)this.mGfiDatabase).Dispose();
                                        }
                                        finally
                                        {
                                            ((System.IDisposable)this.mPhysicalDevice).Dispose();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The finalizer path leaves the member wrappers alone and only calls the base.
                base.Dispose(false);
            }
        }
    }
}
