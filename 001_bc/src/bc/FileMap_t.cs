/*
 * Map device whose disposal adds nothing of its own: both paths pass the same flag to the base
 * class, and its parameterless Dispose is empty.
 */
namespace bc
{

internal class FileMap_t : MapDevice_t
{
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            base.Dispose(true);
        }
        else
        {
            base.Dispose(false);
        }
    }

    private void Dispose()
    {
    }
}

}
