/*
 * MTP device without user-data sync, which can create data and reports DeviceTypeMtpNonsync. It
 * moves data through a native SyncTransfer_t that CreateTransferAlgorithm stores in
 * mTransferAlgorithm. PrepareForReceive and PrepareForSend fill a user-data buffer from it, and
 * the Start methods either launch a transfer in one direction or finish at once when the buffer
 * range is empty. Each Finished override frees that direction's buffer and then calls the base.
 * Dispose releases the transfer before the base device, then the wrapper fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    unsafe internal partial class DorlerenMtpDeviceNonsync_t : DorlerenMtpDevice_t
    {
        /// <summary>
        /// Disposed last; unlike the two sync device types, a failed send here does not release it.
        /// </summary>
        readonly NativeInterop.DeviceObserver mDeviceObserver;
        readonly NativeInterop.SyncTransferHandle mTransferAlgorithm;
        readonly NativeInterop.UserDataBuffer mReceivingUserData;
        readonly NativeInterop.UserDataBuffer mSendingUserData;
        
        List<string> mGpxReceiveLocations;

        //device data transfer methods
        public override void FinishedSending()
        {
            this.mSendingUserData.Reset(null);
            base.FinishedSending();
        }

        /// <summary>
        /// Only the send buffer is freed; the device observer is kept even on error.
        /// </summary>
        public override void FinishedSendingWithError()
        {
            this.mSendingUserData.Reset(null);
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

        public override bool CanCreateData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override gdx.DeviceType_t DeviceType()
        {
            return gdx.DeviceType_t.DeviceTypeMtpNonsync;
        }

        //functions overriden from DorlerenMtpDevice_t
        protected override void CreateTransferAlgorithm()
        {
			// The 144-byte block is freed by the finally only when ConstructSyncTransfer throws
			// before flag is set. After that, the constructed transfer belongs to
			// mTransferAlgorithm. A null block gives a null transfer, which Reset then stores.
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
            this.mTransferAlgorithm.Reset(ptr);
        }

        protected override GpsDataTransfer_t* TransferAlgorithm()
        {
            // Gives the raw transfer pointer as the base transfer type, while the handle keeps
            // ownership.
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
            // With no receive buffer, the method returns without starting a transfer or calling
            // FinishedReceiving.
            if (!this.mReceivingUserData.op_LogicalNot())
            {
                Standard.NativeBufferRange* transferProperties=this.mReceivingUserData.op_MemberSelection();
                // For example, a range whose first and last entries are equal holds zero items.
                // The finish is then queued on the main window with BeginInvoke rather than run
                // here, so this call returns first.
                if (transferProperties->mFirstEntry == transferProperties->mLastEntry)
                {
                    Module1.GetApplication().MainWindowHandle.BeginInvoke(new Action(this.FinishedReceiving));
                    return;
                }
                // Receiving reads toward the host with false. Sending sends data toward the device
                // with true.
                Module1.StartSyncTransfer(mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mReceivingUserData), gdx.XferDirection_t.SyncToHost, false);
            }
        }

        protected override void StartSendTransfer()
        {
            // There is no empty-wrapper check here, so PrepareForSend has to have filled the send
            // buffer.
            Standard.NativeBufferRange* transferProperties = this.mSendingUserData.op_MemberSelection();
            if (transferProperties->mFirstEntry == transferProperties->mLastEntry)
            {
                // When there is nothing to send, the finish runs synchronously and frees the send
                // buffer.
                this.FinishedSending();
                return;
            }
            Module1.StartSyncTransfer(mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mSendingUserData), gdx.XferDirection_t.SyncToDevice, true);
        }
        
        #region IDisposable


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

        [HandleProcessCorruptedStateExceptions]
        override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // The chain of finally blocks makes every release run even when an earlier one throws.
            // The order is the transfer first, then the base, then the send and receive buffers,
            // the transfer handle and the observer.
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
            else
            {
                // The finalizer path forwards to the base only.
                base.Dispose(false);
            }
        }

        #endregion
    }
}
