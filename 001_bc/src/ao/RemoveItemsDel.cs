/*
 * Declares a parameterless delegate whose bool result marshals as one unsigned byte.
 */
using System.Runtime.InteropServices;

namespace ao;

[return: MarshalAs(UnmanagedType.U1)]
internal delegate bool RemoveItemsDel();
