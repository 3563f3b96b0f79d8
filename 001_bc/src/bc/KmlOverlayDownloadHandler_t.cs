/*
 * Callback that is given only the native id of the KML overlay.
 */
using gdb;

namespace bc
{
    unsafe delegate void KmlOverlayDownloadHandler_t( KmlOverlayDataId_t *aOverlayDataId );
}
