/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace bx.
 */
using glo;
using gs;
using gdb;
using bc;
using af;
using j;
using clr;

namespace bx
{
	internal delegate void InvokeDelegate();
} // bx
