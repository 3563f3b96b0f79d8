/*
 * Declares nine filter values: eAll first, then item kinds such as waypoint, route and track.
 */
namespace bc
{
	internal enum DataFilterType_t
	{
		eAll,
		eWaypoint,
		eRoute,
		eTrack,
		eGeoCache,
		eKovl,
		eJovl,
		eGeotaggedPhoto,
		eAnyPoi
	}
}
