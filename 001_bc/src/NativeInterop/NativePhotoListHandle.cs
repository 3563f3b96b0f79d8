/*
 * Holds a pointer to a native photo collection, given at construction. Dispose() sends a true flag
 * to Dispose(bool), which calls DisposeManaged, and then suppresses finalization; a false flag
 * calls FinalizeNative instead.
 */
namespace NativeInterop;

using Standard;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

internal partial class NativePhotoListHandle : IDisposable
{
    private static unsafe void* mcFinalizedPtr;

    private unsafe NativePhotoCollection* mPtr;

    public unsafe NativePhotoListHandle(NativePhotoCollection* p)
    {
        mPtr = p;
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
        // After explicit disposal, the runtime no longer runs a finalizer for this object.
        GC.SuppressFinalize(this);
    }

    static unsafe NativePhotoListHandle()
    {
        // Runs once per type, before the type is first used, and sets the shared pointer field to
        // the address -1.
        mcFinalizedPtr = (void*)(-1L);
    }
}
