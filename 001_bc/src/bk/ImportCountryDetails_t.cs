/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace bk.
 */
using j;
using glo;
using gdb;

namespace bk
{
	internal delegate void FinishedReceiving_t();
} // bk
