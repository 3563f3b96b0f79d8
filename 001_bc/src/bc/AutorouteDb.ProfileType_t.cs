namespace AutorouteDb
{
	// Vehicle profiles of the route calculation; the routing panel keys its vehicle names by them.
	internal enum ProfileType_t
	{
		CurvyRoads
	}
}
