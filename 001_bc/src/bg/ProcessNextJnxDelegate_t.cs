/*
 * Declares a parameterless void delegate for processing the next Jnx item.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

using ClrWrapper;

namespace bg
{
	delegate void ProcessNextJnxDelegate_t();
}
