/*
 * Predicate over a display group whose bool result is marshalled as one byte.
 */
using System.Runtime.InteropServices;

namespace bc
{
    [return: MarshalAs( UnmanagedType.U1 )]
    delegate bool ShowDisplayGroup_t( DisplayGroup_t aDisplayGroup );
}
