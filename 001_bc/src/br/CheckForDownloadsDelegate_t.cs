/*
 * Declares CheckForDownloadsDelegate_t, a delegate type with no parameters and no result.
 */
namespace br;

internal delegate void CheckForDownloadsDelegate_t();
