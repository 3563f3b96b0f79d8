/*
 * A route direction that is also a stop. It adds a shaping-point flag, marshalled as one byte, and
 * a via index.
 */
using System.Runtime.InteropServices;

namespace bc
{
    interface RouteStopIntf_t : RouteDirectionIntf_t
    {
        bool IsShapingPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        int ViaIndex
        {
            get;
        }
    }
}
