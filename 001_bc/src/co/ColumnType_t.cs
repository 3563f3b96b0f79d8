/*
 * Column indexes 0 to 10; eBegin equals eImage, and eEnd is one past eDescent.
 */
namespace co;

internal enum ColumnType_t
{
	eBegin = 0,
	eImage = 0,
	eName = 1,
	eLength = 2,
	eTime = 3,
	eTotalDistance = 4,
	eTotalTime = 5,
	eHeading = 6,
	ePosition = 7,
	eElevation = 8,
	eAscent = 9,
	eDescent = 10,
	eEnd = 11
}
