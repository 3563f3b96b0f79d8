/*
 * Column identifiers; eImage shares eBegin's value, and eEnd closes the range.
 */
using System.Windows.Forms;

using gdb;
using glo;
using clr;

namespace bj
{
	internal enum ColumnType_t
	{
		eBegin,
		eImage = eBegin,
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
		eEnd
	}
}
