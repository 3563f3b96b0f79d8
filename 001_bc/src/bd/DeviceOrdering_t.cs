/*
 * Four device categories valued 0 to 3; eMaxOrder equals four.
 */
using clr = ClrWrapper;

namespace bd
{
	enum DeviceOrdering_t
	{
		eData,
		eAdventure,
		eMap,
		eUpdate,
		eMaxOrder
	}
}
