/*
 * Declares a parameterless void delegate type named Delegate_t in namespace cf.
 */
using System.Windows.Forms;

namespace cf
{
	delegate void Delegate_t();
}
