/*
 * Declares an internal void delegate taking a function name and argument array.
 */
using clr = ClrWrapper;

namespace ck
{
	internal delegate void InvokeScript_t(string aFunctionName, object[] aParameters);
}
