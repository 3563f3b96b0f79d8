/*
 * Wraps one pointer to a native GPS data observer; disposal goes to the managed cleanup when the
 * flag is true and to the unmanaged cleanup when it is false.
 */
namespace NativeInterop
{

internal partial class GpsObserverHandle : System.IDisposable
{
    static unsafe GpsObserverHandle()
    {
        // Assigned once before any instance exists; -1 as a pointer is distinct from the null a
        // new handle starts with.
        mcFinalizedPtr = (void*)(-1);
    }

    public unsafe GpsObserverHandle()
    {
        this.mPtr = null;
    }

    public unsafe void Reset()
    {
        this.Reset(null);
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

    private static unsafe void* mcFinalizedPtr;
    private unsafe bc.GpsDataObserver_t* mPtr;
}

}
