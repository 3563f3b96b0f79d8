/*
 * Declares CheckForDownloadsDelegate_t, a parameterless void delegate type.
 */
namespace cf
{
    internal delegate void CheckForDownloadsDelegate_t();
} // cf
