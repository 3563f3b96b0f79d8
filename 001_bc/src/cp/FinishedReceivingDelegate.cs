/*
 * Declares a parameterless callback type that returns nothing.
 */
using System.Windows.Forms;

namespace cp
{
	delegate void FinishedReceiving_t();
}
