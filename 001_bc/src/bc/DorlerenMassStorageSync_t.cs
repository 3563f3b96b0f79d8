/*
 * Mass-storage device that syncs user data through a native SyncTransfer_t.
 * CreateTransferAlgorithm builds the transfer and stores it in mTransferAlgorithm.
 * PrepareForReceive and PrepareForSend then build a native user-data buffer from it, and
 * StartReceiveTransfer or StartSendTransfer launches the transfer in one direction. The Finished
 * overrides free the buffer of that direction before handing on to the base class, so calls go in
 * the order create, prepare, start, finish. Dispose releases the transfer first, then the base,
 * then each wrapper field.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    unsafe internal partial class DorlerenMassStorageSync_t : DorlerenMassStorage_t
    {
        /// <summary>
        /// Released when a send ends with an error, and disposed last of all the fields.
        /// </summary>
        readonly NativeInterop.DeviceObserver mDeviceObserver;
        readonly NativeInterop.SyncTransferHandle mTransferAlgorithm;
        readonly NativeInterop.UserDataBuffer mReceivingUserData;
        readonly NativeInterop.UserDataBuffer mSendingUserData;
        /// <summary>
        /// The transfer methods do not use this field or mFilesToIgnore below; both are only
        /// disposed with the device.
        /// </summary>
        readonly NativeInterop.DatabaseHandle mMapJnxData;
        readonly NativeInterop.NativeAutoPointer mFilesToIgnore;

        //sync device
        public override gdx.DeviceType_t DeviceType()
        {
            return gdx.DeviceType_t.DeviceTypeMassStorage;
        }

        //device data transfer methods
        public override void FinishedSending()
        {
            // The send buffer is freed before the base call, and a later PrepareForSend builds a
            // new one.
            this.mSendingUserData.Reset(null);
            base.FinishedSending();
        }

        public override void FinishedSendingWithError()
        {
            this.mSendingUserData.Reset(null);
            // A failed send also releases the device observer, which a successful send keeps.
            this.mDeviceObserver.Reset(null);
            base.FinishedSendingWithError();
        }

        public override void FinishedReceiving()
        {
            this.FinishedReceivingImpl();
            base.FinishedReceiving();
        }

        public override void FinishedReceivingWithError()
        {
            this.FinishedReceivingImpl();
            base.FinishedReceivingWithError();
        }

        //functions overriden from DorlerenMassStorage_t
        protected override void CreateTransferAlgorithm()
        {
            // Raw native memory of 144 bytes is taken first and constructed in place. If
            // ConstructSyncTransfer throws, flag stays false and the finally frees the raw block
            // so it does not leak. Once construction returns, ownership moves to
            // mTransferAlgorithm. If @new returns null, ptr is null and the handle is reset to
            // empty.
            SyncTransfer_t* syncTransfer_t = (SyncTransfer_t*)Module1.@new(144u);
            bool flag = false;
            SyncTransfer_t* ptr;
            try
            {
                ptr = ((syncTransfer_t != null) ? Module1.ConstructSyncTransfer(syncTransfer_t, (DataDevice_t)this) : default(SyncTransfer_t*));
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*)syncTransfer_t);
                }
            }
            // Reset replaces whatever transfer the handle held before.
            this.mTransferAlgorithm.Reset(ptr);
        }

        protected override GpsDataTransfer_t* TransferAlgorithm()
        {
            return (GpsDataTransfer_t*)NativeInterop.SyncTransferHandle.op_PointerDereference(this.mTransferAlgorithm);
        }

        /// <summary>
        /// The transfer picks what to receive from the device and what to send from this device's
        /// database; each buffer is replaced, freeing the one of the previous transfer.
        /// </summary>
        protected override unsafe void PrepareForReceive()
        {
            this.mReceivingUserData.Reset(Module1.CreateReceiveUserData(this.TransferAlgorithm()));
        }

        protected override unsafe void PrepareForSend()
        {
            this.mSendingUserData.Reset(Module1.CreateSendUserData(this.TransferAlgorithm(), this.GdbDatabase()));
        }

        protected override void StartReceiveTransfer()
        {
            // When the receive buffer wrapper is empty, nothing starts and no finish callback
            // runs.
            if (!this.mReceivingUserData.op_LogicalNot())
            {
                Standard.NativeBufferRange* transferProperties = this.mReceivingUserData.op_MemberSelection();
                // An empty range, with first entry equal to last, means there is nothing to
                // receive. FinishedReceiving is then posted to the main window with BeginInvoke,
                // so it runs later on the window's thread instead of inside this call.
                if (transferProperties->mFirstEntry == transferProperties->mLastEntry)
                {
                    Module1.GetApplication().MainWindowHandle.BeginInvoke(new Action(this.FinishedReceiving));
                    return;
                }
                // Receiving uses SyncToHost with false as the last argument. Sending uses
                // SyncToDevice with true.
                Module1.StartSyncTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mReceivingUserData), gdx.XferDirection_t.SyncToHost, false);
            }
        }

        protected override void StartSendTransfer()
        {
            // Unlike the receive side, the wrapper is read with no empty check, so
            // mSendingUserData must be filled by PrepareForSend beforehand.
            Standard.NativeBufferRange* transferProperties = this.mSendingUserData.op_MemberSelection();
            if (transferProperties->mFirstEntry == transferProperties->mLastEntry)
            {
                // With nothing to send, the finish runs at once within this call and frees the
                // send buffer.
                this.FinishedSending();
                return;
            }
            Module1.StartSyncTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mSendingUserData), gdx.XferDirection_t.SyncToDevice, true);
        }


        /// <summary>
        /// The receive buffer of the finished transfer is freed, as the send buffer is when sending
        /// ends.
        /// </summary>
        private void FinishedReceivingImpl()
        {
            this.mReceivingUserData.Reset(null);
        }

        /// <summary>
        /// The transfer algorithm, made on this device, goes before the device does.
        /// </summary>
        private void Destroy()
        {
            this.mTransferAlgorithm.Reset(null);
        }

        #region IDisposable
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Each step sits in a finally of the one before, so every later release still runs if
            // an earlier one throws. The transfer goes first, before the base device is disposed.
            if (A_0)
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
                            this.mFilesToIgnore.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this.mMapJnxData.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    this.mSendingUserData.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        this.mReceivingUserData.Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            this.mTransferAlgorithm.Dispose();
                                        }
                                        finally
                                        {
                                            this.mDeviceObserver.Dispose();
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
                // On the finalizer path only the base is told, and the wrapper fields are left
                // alone.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
