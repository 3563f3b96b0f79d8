/*
 * Declares a parameterless void delegate with no return value.
 */
using clr = ClrWrapper;

namespace cb
{
	delegate void Delegate_t();
}
