/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace ap
{
    delegate void CheckForDownloadsDelegate_t();
}
