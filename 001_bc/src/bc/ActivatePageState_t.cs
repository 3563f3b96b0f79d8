/*
 * Declares a four-value enum whose states run from name entry and product selection to success or
 * failure.
 */
namespace bc
{
	internal enum ActivatePageState_t
	{
		eNameEntry,
		eSelectProduct,
		eSuccess,
		eFailure
	}
}
