/*
 * Declares a parameterless callback type that returns nothing.
 */
using System.Windows.Forms;

namespace cq
{
    delegate void ResizeChangedHandler_t();
}
