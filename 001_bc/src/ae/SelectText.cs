/*
 * Declares a callback type that takes one NumericUpDown control and returns nothing.
 */
using System.Windows.Forms;

namespace ae
{
    delegate void SelectTextDelegate_t(System.Windows.Forms.NumericUpDown NumericUpDownControl);
}
