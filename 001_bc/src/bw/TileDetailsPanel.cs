/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace bw.
 */
using bc;
using j;

namespace bw
{
	internal delegate void InvokeDelegate();
}
