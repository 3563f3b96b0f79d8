/*
 * Declares a void delegate that receives one error message string.
 */
using clr = ClrWrapper;

namespace bb
{
	delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
