/*
 * Declares an internal parameterless void delegate for callbacks that take no arguments.
 */
using ClrWrapper;

namespace ad
{
	internal delegate void InvokeDelegate();
}
