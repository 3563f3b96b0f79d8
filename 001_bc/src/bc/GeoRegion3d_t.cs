/*
 * A region shown in the 3D view that owns one native region handle and releases it in a fixed
 * order when disposed.
 */
namespace bc;

using NativeInterop;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

internal partial class GeoRegion3d_t : GeoRegionIntf_t
{
    private readonly NativeRegionHandle mRegion;


    /// <summary>
    /// The region leaves the 3D view before the control goes.
    /// </summary>
    private void DisposeManaged()
    {
        mRegion.Reset();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Each step sits in a finally, so a throw in one still lets the next run. The region is
        // reset first, then the base class disposes, and the handle itself is disposed last.
        if (disposing)
        {
            try
            {
                DisposeManaged();
            }
            finally
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    mRegion.Dispose();
                }
            }
        }
        else
            base.Dispose(false);
    }
}
