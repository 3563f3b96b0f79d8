/*
 * Parameterless delegate returning bool, marshalled as a one-byte value for unmanaged code.
 */
using System.Runtime.InteropServices;


namespace dd
{
    [return: MarshalAs(UnmanagedType.U1)] 
    internal delegate bool RemoveItemsDel();
} // dd
