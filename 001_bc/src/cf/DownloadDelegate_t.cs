/*
 * Declares a parameterless void delegate type named DownloadDelegate_t for download calls.
 */
namespace cf
{
    unsafe delegate void DownloadDelegate_t( );
}
