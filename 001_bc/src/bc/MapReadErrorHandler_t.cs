/*
 * Reports the map file that failed to read, together with an unsigned error code.
 */
using NativeInterop;

namespace bc
{
    unsafe delegate void MapReadErrorHandler_t( Standard.NativeString* aMapFile, uint aErrorCode );
}
