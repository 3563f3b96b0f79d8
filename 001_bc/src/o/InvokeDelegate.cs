/*
 * Declares an internal parameterless void delegate with no return value.
 */
using clr = ClrWrapper;

namespace o
{
	internal delegate void InvokeDelegate();
}
