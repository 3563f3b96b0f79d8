/*
 * Declares a parameterless callback type that returns nothing.
 */
using System.Windows.Forms;

namespace cr
{
    delegate void FinishedReceiving_t();
}
