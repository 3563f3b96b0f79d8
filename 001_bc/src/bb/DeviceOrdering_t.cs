/*
 * Device orderings 0 to 3; eMaxOrder 4 is one past the highest.
 */
namespace bb
{
	internal enum DeviceOrdering_t
	{
		eUpdate = 3,
		eMap = 2,
		eData = 0,
		eMaxOrder = 4,
		eAdventure = 1
	}
}
