/*
 * Declares four driver check outcomes; eMaxValue aliases eUnknown, the last one, so it equals 3.
 */
namespace bc
{
	internal enum DriverCheckResult_t
	{
		ePassed,
		eFailed,
		eInconclusive,
		eUnknown,
		eMaxValue = eUnknown
	}
}
