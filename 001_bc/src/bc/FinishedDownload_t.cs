/*
 * Declares two download-finished callbacks, the second also carrying an unsigned error code.
 */
namespace bc
{
	internal unsafe delegate void FinishedDownload_t(net.Download_t *aDownload);

	internal unsafe delegate void FinishedDownloadWithError_t(net.Download_t *aDownload, uint aErrorCode);
}
