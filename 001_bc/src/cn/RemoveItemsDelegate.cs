/*
 * Declares a parameterless callback that returns a bool, marshalled as a single unsigned byte.
 */
namespace cn
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal delegate bool RemoveItemsDel();
}
