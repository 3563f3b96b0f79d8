/*
 * Search centre choices valued 0 to 2, followed by eInvalid with value 3.
 */
using clr = ClrWrapper;

namespace l
{
	enum SearchMode_t
	{
		eCenterOfView = 0,
		eCenterOfSelected = 1,
		eCenterOnCity = 2,
		eInvalid = 3
	}
}
