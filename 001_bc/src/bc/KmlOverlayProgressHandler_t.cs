/*
 * Progress callback that identifies both the overlay and the ground overlay, plus an integer
 * progress value.
 */
using gdb;

namespace bc
{
    unsafe delegate void KmlOverlayProgressHandler_t( KmlOverlayDataId_t *aOverlayDataId, KmlGroundOverlayId_t *aGroundOverlayId, int aProgress );
}
