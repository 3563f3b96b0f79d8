/*
 * Declares a parameterless void delegate type named CheckForDownloadsDelegate_t for download
 * checks.
 */
namespace q
{
    unsafe delegate void CheckForDownloadsDelegate_t( );
}
