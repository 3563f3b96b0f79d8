/*
 * Declares a parameterless void delegate for processing the current Jnx item.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

using ClrWrapper;

namespace bg
{
	delegate void ProcessCurrentJnxDelegate_t();
}
