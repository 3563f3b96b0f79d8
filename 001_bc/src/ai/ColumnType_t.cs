/*
 * Column indices: eBegin and eImage share 0, and eEnd 11 is one past eDescent.
 */
namespace ai
{
	internal enum ColumnType_t
	{
		eEnd = 11,
		eDescent = 10,
		eAscent = 9,
		eElevation = 8,
		ePosition = 7,
		eHeading = 6,
		eTotalTime = 5,
		eTotalDistance = 4,
		eLength = 2,
		eName = 1,
		eImage = 0,
		eBegin = 0,
		eTime = 3
	}
}
