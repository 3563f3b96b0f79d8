/*
 * Holds a pointer to a native geographic region, which starts as null. Disposal is routed as for
 * the photo list handle: DisposeManaged when disposing, FinalizeNative otherwise.
 */
namespace NativeInterop;

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

internal partial class NativeRegionHandle : IDisposable
{
    private static unsafe void* mcFinalizedPtr;

    private unsafe Overlay2.GeoRegion_t* mPtr;

    public unsafe NativeRegionHandle()
    {
        mPtr = (Overlay2.GeoRegion_t*)null;
    }

    public unsafe void Reset()
    {
        Reset(null);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            DisposeManaged();
        else
            FinalizeNative();
    }

    public void Dispose()
    {
        Dispose(true);
        // Called after Dispose(true) so the runtime skips finalizing an object that has already
        // been released.
        GC.SuppressFinalize(this);
    }

    static unsafe NativeRegionHandle()
    {
        mcFinalizedPtr = (void*)(-1L);
    }
}
