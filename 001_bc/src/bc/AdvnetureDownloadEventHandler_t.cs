/*
 * Declares an unsafe callback that receives a pointer to a native overlay id.
 */
namespace bc
{
	internal unsafe delegate void AdvnetureDownloadEventHandler_t(Standard.NativeOverlayId *aId);

}
