/*
 * Progress callback that carries the overlay id, the change info, the URL and the download state.
 */
using bc;
using gdb;
using jnx;

namespace bc
{
    unsafe delegate void JnxOverlayProgressHandler_t( JnxOverlayDataId_t* aJovlId, map.OverlayChangeInfo_t* aChange, Standard.NativeString* aUrl, DownloadState_t aState );
}
