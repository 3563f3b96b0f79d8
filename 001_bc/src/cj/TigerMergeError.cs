/*
 * Declares DownloadDelegate_t, a parameterless void delegate type.
 */
namespace cj
{
    internal delegate void DownloadDelegate_t();
}
