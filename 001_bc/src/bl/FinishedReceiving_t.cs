/*
 * Declares a parameterless void delegate signalling that receiving is finished.
 */
using System.Windows.Forms;

using ClrWrapper;

namespace bl
{
	delegate void FinishedReceiving_t();
}
