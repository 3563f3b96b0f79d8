/*
 * Marine removable-media data device that moves user data through a native sync transfer. It keeps
 * separate receive and send buffers. Each Prepare call builds one from the transfer algorithm.
 * Each Start call either runs the native transfer or, when the buffer is empty, finishes at once.
 * Each Finished call frees the buffer of its direction before the base class reacts.
 * CreateTransferAlgorithm fills mTransferAlgorithm, which all of these read.
 */
namespace bc
{
    using System;
    using NativeInterop;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using gdx;
    using System.Runtime.InteropServices;
    using Standard;

    internal partial class MarineRemovableMedia_t : DataDevice_t
    {
        /// <summary>
        /// Native sync transfer owned by this device; CreateTransferAlgorithm fills it and
        /// DisposeManaged empties it.
        /// </summary>
        private readonly SyncTransferHandle mTransferAlgorithm;

        /// <summary>
        /// Kept apart from the send buffer so that finishing one direction frees only that
        /// direction's data.
        /// </summary>
        private readonly UserDataBuffer mReceivingUserData;
        private readonly UserDataBuffer mSendingUserData;
        private bool mInvalidDorlerenDeviceXML;

        private readonly GpsObserverHandle mDeviceObserver;
        private readonly GeocacheVisitLog mSonarFileLocation;
        /// <summary>
        /// Decides both UserDataTransferType and SupportsAdmFiles, which is true only for eAdm.
        /// </summary>
        private UserDataTransferType_t mUserDataTransferType;
        
        private bool mCanRename;
        
        public bool InvalidDorlerenDeviceXML
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mInvalidDorlerenDeviceXML;
            }
        }

        public override bool CanDelete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool CanRename
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mCanRename;
            }
        }

        public override bool CanDeleteData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // SupportsUserDataSync is true here, so data can be edited and deleted unless a
                // subclass overrides it.
                return this.SupportsUserDataSync;
            }
        }

        public override bool CanEditData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.SupportsUserDataSync;
            }
        }

        public override bool SupportsUserDataSync
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool SupportsAddingFolders
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool SupportsAdmFiles
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mUserDataTransferType == UserDataTransferType_t.eAdm;
            }
        }

        public override void FinishedReceiving()
        {
            // The receive buffer is freed first, then the base class handles the end of the
            // receive; the error path below does the same.
            this.FinishedReceivingImpl();
            base.FinishedReceiving();
        }

        public override void FinishedReceivingWithError()
        {
            this.FinishedReceivingImpl();
            base.FinishedReceivingWithError();
        }

        public override unsafe void FinishedSending()
        {
            // Only the send buffer is freed; a receive buffer prepared earlier stays until
            // receiving ends.
            this.mSendingUserData.Reset(null);
            base.FinishedSending();
        }

        public override unsafe void FinishedSendingWithError()
        {
            this.mSendingUserData.Reset(null);
            base.FinishedSendingWithError();
        }

        public override DeviceType_t DeviceType()
        {
            // Reported as eS1Main whatever the user-data transfer type is.
            return DeviceType_t.eS1Main;
        }

        public override UserDataTransferType_t UserDataTransferType()
        {
            return this.mUserDataTransferType;
        }

        protected override unsafe void CreateTransferAlgorithm()
        {
            SyncTransfer_t* syncTransfer_t;
            // 144 bytes are allocated and built by uzu with this device. If uzu throws, flag stays
            // false and the finally frees the block. A null from new leaves the handle empty.
            var ptr = (SyncTransfer_t*)Module1.@new(144U);
            var flag = false;
            try
            {
                if (ptr != null)
                {
                    syncTransfer_t = Module1.uzu(ptr, this);
                }
                else
                {
                    syncTransfer_t = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*)ptr);
                }
            }
            this.mTransferAlgorithm.Reset(syncTransfer_t);
        }

        protected override unsafe GpsDataTransfer_t* TransferAlgorithm()
        {
            // Treats the sync transfer as a GpsDataTransfer_t pointer, the type the user-data
            // builders take.
            return (GpsDataTransfer_t*)SyncTransferHandle.op_PointerDereference(this.mTransferAlgorithm);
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
            // Built from this device's database as it stands when PrepareForSend runs.
            this.mSendingUserData.Reset(Module1.CreateSendUserData(this.TransferAlgorithm(), this.GdbDatabase()));
        }

        protected override unsafe void StartReceiveTransfer()
        {
            NativeBufferRange* vector = this.mReceivingUserData.op_MemberSelection();
            // The first two 32-bit fields of the range are compared. When they are equal the
            // buffer holds nothing, so the receive finishes at once inside this call and the
            // native transfer never starts. FinishedReceiving then frees the buffer as usual.
            if (*(int*)vector == *(int*)((byte*)vector + 4))
            {
                this.FinishedReceiving();
            }
            else
            {
                // Otherwise the native transfer receives into the whole buffer, with the trailing
                // flag false.
                Module1.uzx(this.mTransferAlgorithm.op_MemberSelection(), UserDataBuffer.op_PointerDereference(this.mReceivingUserData), XferDirection_t.eReceive, false);
            }
        }

        protected override unsafe void StartSendTransfer()
        {
            NativeBufferRange* vector = this.mSendingUserData.op_MemberSelection();
            // Same empty check for sending: equal fields mean nothing to send, and FinishedSending
            // runs synchronously and frees the send buffer.
            if (*(int*)vector == *(int*)((byte*)vector + 4))
            {
                this.FinishedSending();
            }
            else
            {
                // The send passes eSend and the flag true.
                Module1.uzx(this.mTransferAlgorithm.op_MemberSelection(), UserDataBuffer.op_PointerDereference(this.mSendingUserData), XferDirection_t.eSend, true);
            }
        }


        /// <summary>
        /// The receive buffer of the finished transfer is freed, as the send buffer is when sending
        /// ends.
        /// </summary>
        private unsafe void FinishedReceivingImpl()
        {
            this.mReceivingUserData.Reset(null);
        }

        /// <summary>
        /// The transfer algorithm, made on this device, goes before the device does.
        /// </summary>
        private unsafe void DisposeManaged()
        {
            this.mTransferAlgorithm.Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Nested finally blocks keep every release running even if an earlier one throws. The
            // order is: own cleanup, the base device, the sonar file location, the send and
            // receive buffers, the transfer handle, and the observer last.
            if (A_0)
            {
                try
                {
                    this.DisposeManaged();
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
                            ((IDisposable)this.mSonarFileLocation).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)this.mSendingUserData).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((IDisposable)this.mReceivingUserData).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable)this.mTransferAlgorithm).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            ((IDisposable)this.mDeviceObserver).Dispose();
                                        }
                                        finally
                                        {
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
                // Finalizer path: only the base class cleans up.
                base.Dispose(false);
            }
        }
    }
}
