/*
 * Declares Delegate_t, a parameterless void delegate type, in namespace ck.
 */
using System.Windows.Forms;

namespace ck
{
    internal delegate void Delegate_t();
}
