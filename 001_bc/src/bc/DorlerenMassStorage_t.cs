/*
 * Base for mass-storage devices that report a fixed set of capabilities along with a stored unit
 * id, software version and part number. It shares its native device file with callers through
 * reference-counted handles. Overlay locking is decided from the unit id. Dispose(true) releases
 * the visits path and the device file after the base device.
 */
namespace bc
{

internal abstract partial class DorlerenMassStorage_t : DataDevice_t
{
    public void DeviceFile(ref NativeInterop.DeviceFileHandle aDeviceFile)
    {
        var num = 0U;
        // The copy takes its own count on the shared device file, so the caller owns the returned
        // handle separately from mDeviceFile.
        var cli = new NativeInterop.DeviceFileHandle(this.mDeviceFile);
        var flag = false;
        try
        {
            num = 1U;
            // Whatever aDeviceFile held before is overwritten, not disposed.
            aDeviceFile = cli;
            flag = true;
        }
        finally
        {
            // Bit 1 of num records that the handle reached the caller; if the block is left before
            // flag is set, that handle is disposed and the bit cleared.
            if (!flag)
            {
                if ((num & 1U) != 0U)
                {
                    num &= 4294967294U;
                    aDeviceFile.Dispose();
                }
            }
        }
    }

    public override bool CanDeleteData
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            // True when the device syncs user data or when qcw(this) returns true; the ternary
            // yields the same value as the bool itself.
            return ((this.SupportsUserDataSync || Module1.qcw(this)) ? true : false);
        }
    }

    public override bool CanEditData
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return (this.SupportsUserDataSync || Module1.qcw(this)) ? true : false;
        }
    }

    public override bool SupportsAdmFiles
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return this.mSupportsAdmFiles;
        }
    }

    public override bool HasUnitId
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public override bool HasSoftwareVersion
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public override bool HasPartNumber
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get
        {
            return true;
        }
    }

    public override uint UnitId()
    {
        return this.mUnitId;
    }

    public override ushort SoftwareVersion()
    {
        return this.mSoftwareVersion;
    }

    public override string PartNumber()
    {
        return this.mPartNumber;
    }

    public override gdx.DeviceType_t DeviceType()
    {
        return gdx.DeviceType_t.eDorlerenMassStorage;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override unsafe bool IsOverlayLocked(gdb.JnxOverlayData_t* aOverlay)
    {
        // HasUnitId is true in this class, so this branch is taken only when a subclass overrides
        // it to false; without a unit id, every overlay counts as locked.
        if (!this.HasUnitId)
        {
            return true;
        }
        // The overlay is locked whenever yes returns false for this overlay and unit id.
        return !Module1.yes(aOverlay, this.UnitId());
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        // Cleanup runs in nested finally blocks, so the visits path and the device file are still
        // disposed if an earlier step throws.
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
                        ((System.IDisposable)this.mGeocacheVisitsPath).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((System.IDisposable)this.mDeviceFile).Dispose();
                        }
                        finally
                        {
                        }
                    }
                }
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    private void DisposeManaged()
    {
    }

    private void Cleanup()
    {
    }

    private uint mUnitId;
    private ushort mSoftwareVersion;
    private string mPartNumber;
    private readonly NativeInterop.DeviceFileHandle mDeviceFile;
    private readonly NativeInterop.GeocacheVisitLog mGeocacheVisitsPath;
    private bool mSupportsAdmFiles;
}

}
