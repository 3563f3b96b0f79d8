/*
 * Parameterless notice that the cached route stops changed.
 */
namespace bc
{
    delegate void RouteStopsCacheChangedHandler();
}
