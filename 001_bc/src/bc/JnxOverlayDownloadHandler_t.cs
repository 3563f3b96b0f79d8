/*
 * Download callback with the overlay id pointer and a failed-downloads flag marshalled as one
 * byte.
 */
using System.Runtime.InteropServices;
using gdb;

namespace bc
{
    unsafe delegate void JnxOverlayDownloadHandler_t( JnxOverlayDataId_t* aOverlayDataId, [MarshalAs(UnmanagedType.U1)] bool aHasFailedDownloads );
}
