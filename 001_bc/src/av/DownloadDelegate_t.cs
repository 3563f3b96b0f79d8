/*
 * Declares DownloadDelegate_t, a delegate type with no parameters and no result.
 */
namespace av;

internal delegate void DownloadDelegate_t();
