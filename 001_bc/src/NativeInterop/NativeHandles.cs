/*
 * Wraps native pointers in disposable handles and copies reference-counted integer handles.
 * RouteHandle and EndpointHandle each hold one pointer and follow the dispose pattern:
 * Dispose(true) goes to DestroyPointer, Dispose(false) goes to FinalizePointer, and public Dispose
 * then suppresses finalization. NativeIntHandle is a 4-byte value; copying a non-zero value adds
 * one native reference, and zero is copied without one.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
/// <summary>
/// Owning wrapper around a native route
/// </summary>
unsafe partial class RouteHandle
   : IDisposable
{
private static void* mcFinalizedPtr;
private gdb.Route_t* mPtr;

static RouteHandle()
{
    // Set once per type, before first use, and shared by every instance of the type.
    mcFinalizedPtr = (void*)(-1);
}

public RouteHandle()
{
    mPtr = null;
}

public void Reset()
{
    Reset(null);
}

protected virtual void Dispose(bool disposing)
{
    if (disposing)
    {
        DestroyPointer();
    }
    else
    {
        FinalizePointer();
    }
}

public void Dispose()
{
    Dispose(true);
    // Runs after Dispose(true) so the finalizer does not also take the FinalizePointer path for a
    // pointer that has already been destroyed.
    GC.SuppressFinalize(this);
}
}

/// <summary>
/// Owning wrapper around a native endpoint list
/// </summary>
unsafe partial class EndpointHandle
   : IDisposable
{
private static void* mcFinalizedPtr;
private Standard.NativeEndpointList* mPtr;

static EndpointHandle()
{
    mcFinalizedPtr = (void*)(-1);
}

public EndpointHandle(Standard.NativeEndpointList* p)
{
    mPtr = p;
}

public void Reset()
{
    Reset(null);
}

protected virtual void Dispose(bool disposing)
{
    if (disposing)
    {
        DestroyPointer();
    }
    else
    {
        FinalizePointer();
    }
}

public void Dispose()
{
    Dispose(true);
    GC.SuppressFinalize(this);
}
}
}

namespace App.Core
{
/// <summary>
/// Reference counted native integer handle
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
unsafe struct NativeIntHandle
{
private int mValue;

public static void CopyValue(NativeIntHandle* aTarget, NativeIntHandle* aSource)
{
    // The source is read once into a local. Copying 5 calls AddHandleReference(5) once; copying 0
    // adds no reference.
    int value = aSource->mValue;
    aTarget->mValue = value;
    if (value != 0)
    {
        Module1.AddHandleReference(value);
    }
}

public static void ReleaseValue(NativeIntHandle* aHandle)
{
    Module1.ReleaseHandle(aHandle);
}
}
}
