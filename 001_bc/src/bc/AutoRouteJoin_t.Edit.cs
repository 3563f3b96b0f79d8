namespace bc
{
	unsafe partial class AutoRouteJoin_t
	{
		/// <summary>
		/// The joined route is calculated again over its vias with the route's own options.
		/// </summary>
		protected override void RecalculateJoinedRoute(gdb.Route_t* aJoinedRoute)
		{
			Module1.RecalculateRoute(aJoinedRoute);
		}
	}
}
