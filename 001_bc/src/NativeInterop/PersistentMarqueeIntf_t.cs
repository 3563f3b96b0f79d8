/*
 * A marquee held in world coordinates. StartPoint and EndPoint are read-write native Position_t
 * pointers, and Box takes and returns a Box_t pointer. HighLightLegs takes one flag per side, and
 * each flag is marshalled as one byte.
 */
using geo;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    unsafe interface PersistentMarqueeIntf_t
    {
        Box_t *Box( Box_t *aBox );

        Position_t *StartPoint{ get; set; }

        Position_t *EndPoint{ get; set; }

        void HighLightLegs( [MarshalAs(UnmanagedType.U1)]bool aHighlightWestLeg, [MarshalAs(UnmanagedType.U1)]bool aHighlightNorthLeg, [MarshalAs(UnmanagedType.U1)]bool aHighlightEastLeg, [MarshalAs(UnmanagedType.U1)]bool aHighlightSouthLeg );
    }
}
