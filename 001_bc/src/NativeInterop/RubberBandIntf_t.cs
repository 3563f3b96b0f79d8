using System.Runtime.InteropServices;
using geo;
using Standard;

namespace NativeInterop
{
    /// <summary>
    /// Positions arrive as native pointers; an anchored end becomes the start of the next segment.
    /// </summary>
    unsafe interface RubberBandIntf_t
    {
        // Cause the rubber band to display a line from the
        // current anchor position to the new destination
        // position and makes the new destination the current
        // anchored position
        void AnchorEnd( Position_t *aViaPos );

        // Cause the rubber band to display a line from the
        // current anchor position to the provided destination
        void AddVia( Position_t *aViaPos );

        /// <summary>
        /// Adds a whole polyline of vias at once.
        /// </summary>
        void AddVias( Polyline_t *aPolyline );

        /// <summary>
        /// Returns the accumulated vias as a native polyline.
        /// </summary>
        Polyline_t *ViaPoints();

        // Should the rubber band track the mouse cursor
        void TrackMouseMovement( [MarshalAs(UnmanagedType.U1)] bool aTrackMouseMovement );

        /// <summary>
        /// The active flag is marshalled as one byte.
        /// </summary>
        void Active( [MarshalAs(UnmanagedType.U1)] bool aActive );
    }
}
