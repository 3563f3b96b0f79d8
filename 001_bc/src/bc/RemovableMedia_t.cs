/*
 * A data device for removable media that syncs user data through a native transfer algorithm. The
 * protected constructor creates all six handles, and the public one also records the physical
 * device and the parent id. PrepareForReceive and PrepareForSend build their buffer from the
 * algorithm that CreateTransferAlgorithm stored. StartReceiveTransfer and StartSendTransfer hand
 * that buffer to Module1.uzx. The Finished methods reset the buffer before the base class is told.
 */
namespace bc {
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Interop;
    using NativeInterop;

    #endregion

    internal partial class RemovableMedia_t : DataDevice_t {
        /// <summary>
        /// Set only by the public constructor, so it stays false for subclasses that use the
        /// protected one.
        /// </summary>
        private bool mInvalidDorlerenDeviceXML;
        private readonly NativeInterop.DeviceObserver mDeviceObserver;
        private readonly NativeInterop.SyncTransferHandle mTransferAlgorithm;
        private readonly NativeInterop.UserDataBuffer mReceivingUserData;
        private readonly NativeInterop.UserDataBuffer mSendingUserData;
        private readonly NativeInterop.DatabaseHandle mMapJnxData;
        private readonly NativeInterop.NativeAutoPointer mFilesToIgnore;

        /// <summary>
        /// The data device on the media found: its handles start empty, the device it stands for
        /// is the media, under the device it was found on (if any).
        /// </summary>
        public unsafe RemovableMedia_t(NativeInterop.RemovableMediaHandle aPhysicalDevice, bool aInvalidDorlerenDeviceXML, string aParentDeviceId) : this() {
            this.mInvalidDorlerenDeviceXML = aInvalidDorlerenDeviceXML;
            this.mPhysicalDevice.Set((gdx.Device_t*)aPhysicalDevice.Get());
            this.ParentDeviceId = aParentDeviceId;
        }

        /// <summary>
        /// Empty handles; the kinds of media built on this one set their device themselves.
        /// </summary>
        protected RemovableMedia_t() {
            this.mDeviceObserver = new NativeInterop.DeviceObserver();
            this.mTransferAlgorithm = new NativeInterop.SyncTransferHandle();
            this.mReceivingUserData = new NativeInterop.UserDataBuffer();
            this.mSendingUserData = new NativeInterop.UserDataBuffer();
            this.mMapJnxData = new NativeInterop.DatabaseHandle();
            this.mFilesToIgnore = new NativeInterop.NativeAutoPointer();
        }

        public bool InvalidDorlerenDeviceXML {
            get { return this.mInvalidDorlerenDeviceXML; }
        }

        /// <summary>
        /// Both follow SupportsUserDataSync, which is true here, so a subclass that turns sync off
        /// also turns off deleting and editing data unless it overrides these too.
        /// </summary>
        public override bool CanDeleteData {
            get { return SupportsUserDataSync; }
        }

        public override bool CanEditData {
            get { return SupportsUserDataSync; }
        }

        public override bool SupportsUserDataSync {
            get { return true; }
        }

        /// <summary>
        /// Resets the receive buffer before base.FinishedReceiving, so the buffer is already let go
        /// when the base class finishes.
        /// </summary>
        public override void FinishedReceiving() {
            FinishedReceivingImpl();
            base.FinishedReceiving();
        }

        public override void FinishedReceivingWithError() {
            FinishedReceivingImpl();
            base.FinishedReceivingWithError();
        }

        /// <summary>
        /// The incoming buffer is let go, as the outgoing one is when sending finishes.
        /// </summary>
        private unsafe void FinishedReceivingImpl() {
            this.mReceivingUserData.Reset(null);
        }

        public override unsafe void FinishedSending() {
            this.mSendingUserData.Reset(null);
            base.FinishedSending();
        }

        public override unsafe void FinishedSendingWithError() {
            this.mSendingUserData.Reset(null);
            base.FinishedSendingWithError();
        }

        /// <summary>
        /// Every instance reports deviceType_CompactFlash_k unless a subclass overrides this.
        /// </summary>
        public override gdx.DeviceType_t DeviceType() {
            return gdx.DeviceType_t.deviceType_CompactFlash_k;
        }

        protected override unsafe void CreateTransferAlgorithm() {
            // A 144-byte block from Module1.@new is built in place by Module1.uzu with this
            // device. If uzu throws, constructed stays false and the finally block deletes the
            // block. A null block gives a null result without calling uzu.
            SyncTransfer_t* transfer = (SyncTransfer_t*)Module1.@new(144u);
            bool constructed = false;
            SyncTransfer_t* result;
            try {
                if (transfer != null) {
                    result = Module1.uzu(transfer, this);
                } else {
                    result = null;
                }
                constructed = true;

            } finally {
                if (!constructed) {
                    Module1.delete(transfer);
                }
            }

            // Reset is reached only after construction succeeded, so mTransferAlgorithm never
            // receives a half-built object.
            this.mTransferAlgorithm.Reset(result);
        }

        /// <summary>
        /// Returns the pointer held by mTransferAlgorithm, recast as GpsDataTransfer_t*; in this
        /// class only CreateTransferAlgorithm fills that handle.
        /// </summary>
        protected override unsafe GpsDataTransfer_t* TransferAlgorithm() {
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

        protected override unsafe void StartReceiveTransfer() {
            Standard.NativeBufferRange* range = this.mReceivingUserData.op_MemberSelection();
            // Compares the two 32-bit values at offsets 0 and 4 of the range. When they are equal
            // (for example both 0), no uzx call is made and FinishedReceiving runs at once, which
            // also resets the receive buffer.
            if (*((int*)range) == *((int*)((byte*)range + 4))){
                this.FinishedReceiving();
                return;
            }
            // Receiving passes false as the final argument, while StartSendTransfer passes true.
            Module1.uzx(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mReceivingUserData), gdx.XferDirection_t.xferDirection_Receive_k, false);
        }

        protected override unsafe void StartSendTransfer() {
            Standard.NativeBufferRange* range = this.mSendingUserData.op_MemberSelection();
            // Same check for the send buffer; when the values are equal, FinishedSending resets it
            // and completes without a transfer.
            if (*((int*)range) == *((int*)((byte*)range + 4))){
                this.FinishedSending();
                return;
            }
            Module1.uzx(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mSendingUserData), gdx.XferDirection_t.xferDirection_Send_k, true);
        }

        /// <summary>
        /// The device holds nothing managed beyond the handles that Dispose releases.
        /// </summary>
        private void DisposeManaged() {
        }

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            // Each step is nested in a finally, so a throw from one still lets every later handle
            // be disposed. The order is DisposeManaged, then the base class, then the handles in
            // reverse order of their creation in the protected constructor.
            if (disposing) {
                try {
                    this.DisposeManaged();
                } finally {
                    try {
                        base.Dispose(disposing);

                    } finally {
                        try {
                            ((System.IDisposable)(this.mFilesToIgnore)).Dispose();

                        } finally {
                            try {
                                ((System.IDisposable)(this.mMapJnxData)).Dispose();

                            } finally {
                                try {
                                    ((System.IDisposable)(this.mSendingUserData)).Dispose();

                                } finally {
                                    try {
                                        ((System.IDisposable)(this.mReceivingUserData)).Dispose();

                                    } finally {
                                        try {
                                            ((System.IDisposable)(this.mTransferAlgorithm)).Dispose();

                                        } finally {
                                            ((System.IDisposable)(this.mDeviceObserver)).Dispose();
                                        }

                                    }

                                }

                            }

                        }

                    }

                }

            } else {
                // The finalizer path calls only the base class and leaves the handle fields
                // untouched.
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
