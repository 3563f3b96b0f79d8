/*
 * Declares InvokeDelegate, a parameterless void delegate type, in namespace bo.
 */
using System.Windows.Forms;

namespace bo
{
	internal delegate void InvokeDelegate();
}
