/*
 * Declares an internal parameterless void delegate for finished receiving.
 */
using ClrWrapper;

namespace cn
{
	internal delegate void FinishedReceiving_t();
}
