/*
 * Parameterless callback raised when map views are requested.
 */
namespace bc
{
    delegate void MapViewsRequestedHandler_t();
}
