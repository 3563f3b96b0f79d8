namespace bc
{
	/// <summary>
	/// The kind of data a map tool works on; picks the map context menu a tool shows.
	/// </summary>
	internal enum ToolDomain_t
	{
		kMapTools,
		kRoutes,
		kRouteManageTools,
		kTrackManageTools,
		GeodeticToolDomain,
		ROUTE_DOMAIN,
		ACToolDomain_BirdsEye,
		mcModel,
	}
}
