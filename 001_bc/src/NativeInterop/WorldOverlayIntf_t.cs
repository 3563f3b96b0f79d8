/*
 * An overlay moved by a world Position_t rather than the screen Point used by OverlayIntf_t.
 */
using geo;

namespace NativeInterop
{
    unsafe interface WorldOverlayIntf_t
    {
        void Position( Position_t *aPoint );
    }
}
