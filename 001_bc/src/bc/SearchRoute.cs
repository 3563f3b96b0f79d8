namespace bc
{
	/// <summary>
	/// The route a quick search looks along (the trip day's route): its id, as the route's owner
	/// keeps it.
	/// </summary>
	internal unsafe class SearchRoute
	{
		private readonly gdb.RouteId_t* mRouteId;

		public SearchRoute(gdb.RouteId_t* aRouteId)
		{
			mRouteId = aRouteId;
		}

		public gdb.RouteId_t* RouteId
		{
			get { return mRouteId; }
		}
	}
}
