/*
 * Shares one reference-counted native device-file object between handles. Each constructor takes
 * the pointer and Init adds one to its count, so every handle holds its own count. Get hands out
 * the raw pointer without changing the count.
 */
namespace NativeInterop
{

internal partial class DeviceFileHandle : System.IDisposable
{
    public unsafe DeviceFileHandle(DeviceFileHandle rhs)
    {
        this.mPtr = rhs.mPtr;
        this.Init();
    }

    public unsafe DeviceFileHandle(App.Core.FileIntfPointer* p)
    {
        // The argument points at a pointer slot, and the object pointer is read out of that slot.
        this.mPtr = *(gdx.DorlerenDeviceFileIntf_t**)p;
        this.Init();
    }

    public unsafe gdx.DorlerenDeviceFileIntf_t* Get()
    {
        return this.mPtr;
    }

    private unsafe void Init()
    {
        var ptr = this.mPtr;
        if (ptr != null)
        {
            // Adds one to the 32-bit count at byte offset 4 of the object, for example 1 to 2 when
            // a second handle copies the first.
            var refCounter = (App.Core.RefCounter_t*)ptr;
            *(int*)((byte*)refCounter + 4) += 1;
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            this.DisposeManaged();
        }
        else
        {
            this.DisposeUnmanaged();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    private unsafe gdx.DorlerenDeviceFileIntf_t* mPtr;
}

}
