/*
 * Download lifecycle events (started, finished, finished with error, and cancelled), each with its
 * own delegate type.
 */
using net;

namespace bc
{
    interface ThreadBinaryDownloaderEvents_t
    {
        event FinishedDownload_t FinishedDownload;

        event FinishedDownloadWithError_t FinishedDownloadWithError;

        event StartedDownload_t StartedDownload;

        event CancelledDownloads_t CancelledDownloads;
    }
}
