/*
 * Declares a parameterless delegate with no return value, for invoking callbacks.
 */
using ClrWrapper;

namespace ac
{
	delegate void InvokeDelegate();
}
