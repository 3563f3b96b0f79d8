/*
 * Column identifiers laid out like bj's, except eName replaces eDirections.
 */
using System.Windows.Forms;

using gdb;
using glo;
using clr;

namespace bs
{
	internal enum ColumnType_t
	{
		eBegin,
		eImage = eBegin,
		eName,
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
