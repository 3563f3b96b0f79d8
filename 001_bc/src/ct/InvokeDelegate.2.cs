/*
 * Declares a parameterless void delegate with no return value for invoking.
 */
using ClrWrapper;

namespace ct
{
	delegate void InvokeDelegate();
}
