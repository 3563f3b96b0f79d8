namespace bc
{
/// <summary>
/// Automatically route join worker
/// </summary>
unsafe partial class AutoRouteJoin_t
   : RouteJoin_t
{
/// <summary>
/// Passes the native route index straight to the base join worker.
/// </summary>
public AutoRouteJoin_t(boost.multi_index.RouteIndex* aRoutes)
   : base(aRoutes)
{
}
}
}
