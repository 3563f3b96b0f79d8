/*
 * Declares a void delegate type that takes the NumericUpDown to act on.
 */
using System.Windows.Forms;

namespace ae;

internal delegate void SelectTextDelegate_t(NumericUpDown aControl);
