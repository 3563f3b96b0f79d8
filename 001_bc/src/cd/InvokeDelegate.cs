/*
 * Declares an internal parameterless void delegate with no return value.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

namespace cd
{
	internal delegate void InvokeDelegate();
}
