/*
 * Declares ResizeChangedHandler_t, a parameterless void delegate type.
 */
using System.Windows.Forms;

namespace j
{
	internal delegate void ResizeChangedHandler_t();
}
