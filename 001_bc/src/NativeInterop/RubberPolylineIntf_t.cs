/*
 * A rubber-band polyline built from native positions that are anchored or added, and read back as
 * a Polyline_t pointer.
 */
using geo;
using Standard;

namespace NativeInterop
{
    unsafe interface RubberPolylineIntf_t
    {
        Polyline_t *Polyline();

        void AnchorEnd( Position_t *aPosition );

        void AddPoint( Position_t *aPosition );
    }
}
