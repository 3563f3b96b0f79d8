/*
 * Search centre modes 0 to 2, with eInvalid 3 placed after them.
 */
namespace w
{
	internal enum SearchMode_t
	{
		eInvalid = 3,
		eCenterOnCity = 2,
		eCenterOfSelected = 1,
		eCenterOfView = 0
	}
}
