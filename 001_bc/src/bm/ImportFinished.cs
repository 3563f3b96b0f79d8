/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace bm.
 */
using j;
using glo;
using gdb;

namespace bm
{
	internal delegate void FinishedReceiving_t();
} // bm
