/*
 * Declares an internal parameterless void delegate for resizing columns.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

namespace bz
{
	internal delegate void ResizeColumnsDelegate_t();
}
