/*
 * Declares a parameterless void delegate with no return value for invocation.
 */
using ClrWrapper;

namespace bk
{
	delegate void InvokeDelegate();
}
