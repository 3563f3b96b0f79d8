/*
 * Declares a parameterless void delegate used when receiving has finished.
 */
using System.Windows.Forms;

using ClrWrapper;

namespace belvivel
{
	delegate void FinishedReceiving_t();
}
