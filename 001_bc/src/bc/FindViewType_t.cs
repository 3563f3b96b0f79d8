/*
 * Declares four find view kinds, with the uninitialized value first at zero.
 */
namespace bc
{
	internal enum FindViewType_t
	{
		eUninitialized,
		eDetailed,
		eTop,
		eOptions
	}
}
