/*
 * Reset hands the 56-byte route id to Module1.ClearRouteId, which clears it in place.
 */
using System.Runtime.InteropServices;

namespace gdb
{
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    public struct RouteId_t
    {
        public static unsafe void Reset(RouteId_t* routeId)
        {
            Module1.ClearRouteId(routeId);
        }
    }
}
