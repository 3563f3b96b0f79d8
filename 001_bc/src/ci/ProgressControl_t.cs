/*
 * Declares a void delegate type taking a ProgressControl_t argument.
 */
using System.Windows.Forms;
using gdb;
using clr;
using NativeInterop;

namespace ci
{
    internal delegate void ProgressControlUpdated_t(ProgressControl_t aControl);
}
