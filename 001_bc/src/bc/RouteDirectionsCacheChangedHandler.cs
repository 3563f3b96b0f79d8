/*
 * Parameterless notice that the cached route directions changed.
 */
namespace bc
{
    delegate void RouteDirectionsCacheChangedHandler();
}
