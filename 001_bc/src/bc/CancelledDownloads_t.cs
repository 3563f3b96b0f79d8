/*
 * Declares an unsafe callback that receives a pointer to a vector of downloads.
 */
namespace bc
{
	internal unsafe delegate void CancelledDownloads_t(Standard.DownloadVector *aDownloads);
}
