/*
 * Declares a parameterless void delegate used to start a download.
 */
using clr = ClrWrapper;

namespace ce
{
	delegate void DownloadDelegate_t();
}
