/*
 * Device ordering ranks 0 to 3; eMaxOrder, one past eUpdate, gives their count.
 */
namespace cy;

internal enum DeviceOrdering_t
{
	eData = 0,
	eAdventure = 1,
	eMap = 2,
	eUpdate = 3,
	eMaxOrder = 4
}
