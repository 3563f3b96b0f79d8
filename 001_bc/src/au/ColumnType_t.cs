/*
 * Ordered column kinds; eEnd follows the last, and eBegin equals eImage.
 */
using clr = ClrWrapper;

namespace au
{
	enum ColumnType_t
	{
		eImage,
		eDirections,
		eLength,
		eTime,
		eTotalDistance,
		eTotalTime,
		eHeading,
		ePosition,
		eElevation,
		eAscent,
		eDescent,
		eEnd,
		eBegin = eImage
	}
}
