/*
 * Declares an internal void delegate receiving one NumericUpDown control.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

namespace bt
{
	internal delegate void SelectTextDelegate_t(NumericUpDown aNumericBox);
}
