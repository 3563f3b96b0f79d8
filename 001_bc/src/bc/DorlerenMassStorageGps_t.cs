/*
 * Mass-storage GPS device that keeps three native objects behind handles: a transfer algorithm, a
 * user-data buffer and a GPS data observer. CreateTransferAlgorithm is expected to run before the
 * transfer steps, because TransferAlgorithm and both Prepare and Start methods read
 * mTransferAlgorithm. A transfer runs as Prepare then Start, and the one mUserData buffer is
 * rebuilt each time. Native blocks come from new and go to a handle only after their constructor
 * returns. Dispose(true) releases the handles in a fixed order, and each step is guarded so later
 * ones still run.
 */
namespace bc
{

internal partial class DorlerenMassStorageGps_t : DorlerenMassStorage_t
{
    public override bool SupportsAddingFolders
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public override unsafe void FinishedReceivingWithError()
    {
        GpsDataObserver_t* gpsDataObserver;
        // A 28-byte block is built by rlq with this device and its database. If rlq throws, flag
        // stays false and the finally frees the block. A null from new leaves gpsDataObserver
        // null.
        var ptr = (GpsDataObserver_t*)Module1.@new(28U);
        var flag = false;
        try
        {
            if (ptr != null)
            {
                gpsDataObserver = Module1.rlq(ptr, this.GdbDatabase(), this);
            }
            else
            {
                gpsDataObserver = null;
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
        // The new observer replaces whatever the handle held, and it is installed before the base
        // class handles the failed receive.
        this.mDeviceObserver.Reset(gpsDataObserver);
        base.FinishedReceivingWithError();
    }

    public override bool CanDelete
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return this.mCanDelete;
        }
    }

    public override bool CanRename
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return this.mCanRename;
        }
    }

    /// <summary>
    /// Same allocate-then-construct pattern as the observer: the block is freed only if ConstructDataTransfer throws,
    /// and otherwise ownership passes to mTransferAlgorithm.
    /// </summary>
    protected override unsafe void CreateTransferAlgorithm()
    {
        DataTransfer_t* dataTransfer_t;
        // A null from new gives a null transfer, so the handle is reset to empty and no exception
        // is thrown.
        var ptr = (DataTransfer_t*)Module1.@new(140U);
        var flag = false;
        try
        {
            if (ptr != null)
            {
                dataTransfer_t = Module1.ConstructDataTransfer(ptr, this);
            }
            else
            {
                dataTransfer_t = null;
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
        this.mTransferAlgorithm.Reset(dataTransfer_t);
    }

    protected override unsafe GpsDataTransfer_t* TransferAlgorithm()
    {
        // Dereferences the handle's native pointer and treats it as a GpsDataTransfer_t pointer,
        // the type the Create*UserData calls take.
        return (GpsDataTransfer_t*)NativeInterop.DataTransferHandle.op_PointerDereference(this.mTransferAlgorithm);
    }

    /// <summary>
    /// One buffer serves both ways: it is refilled before each receive and each send.
    /// </summary>
    protected override unsafe void PrepareForReceive()
    {
        this.mUserData.Reset(Module1.CreateReceiveUserData(this.TransferAlgorithm()));
    }

    protected override unsafe void PrepareForSend()
    {
        // The send buffer is built from the transfer algorithm and this device's database, so it
        // reflects the database as it is when PrepareForSend runs.
        this.mUserData.Reset(Module1.CreateSendUserData(this.TransferAlgorithm(), this.GdbDatabase()));
    }

    protected override unsafe void StartSendTransfer()
    {
        // Sends the whole mUserData buffer with the trailing flag true; this device starts the
        // transfer without checking whether the buffer is empty.
        Module1.StartDataTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mUserData), gdx.XferDirection_t.XferDirectionSend, true);
    }

    protected override unsafe void StartReceiveTransfer()
    {
        // Mirrors the send, with eReceive and the flag false, and uses the same mUserData buffer
        // that PrepareForReceive refilled.
        Module1.StartDataTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mUserData), gdx.XferDirection_t.eReceive, false);
    }


    /// <summary>
    /// The transfer algorithm, made on this device, goes before the device does.
    /// </summary>
    private unsafe void DisposeManaged()
    {
        this.mTransferAlgorithm.Reset(null);
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        // Each step sits in the finally of the one before, so a step that throws still lets all
        // later releases run. The order is: own cleanup, the base device, the two file locations,
        // the buffer, the transfer handle, and the observer last.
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
                        ((System.IDisposable)this.mSonarFileLocation).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((System.IDisposable)this.mFileLocation).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((System.IDisposable)this.mUserData).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((System.IDisposable)this.mTransferAlgorithm).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((System.IDisposable)this.mDeviceObserver).Dispose();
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
            // Finalizer path: only the base class cleans up, and the handle fields are not touched
            // here.
            base.Dispose(false);
        }
    }

    private readonly NativeInterop.GpsObserverHandle mDeviceObserver;
    private readonly NativeInterop.DataTransferHandle mTransferAlgorithm;
    private readonly NativeInterop.UserDataBuffer mUserData;
    private bool mCanRename;
    private bool mCanDelete;
    private readonly NativeInterop.GeocacheVisitLog mFileLocation;
    private readonly NativeInterop.GeocacheVisitLog mSonarFileLocation;
}

}
