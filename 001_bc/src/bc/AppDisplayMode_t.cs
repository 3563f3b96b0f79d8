/*
 * Declares three display modes: map, data, and map with filters.
 */
namespace bc
{
	internal enum AppDisplayMode_t
	{
		eMap,
		eData,
		eMapWithFilters
	}
}
