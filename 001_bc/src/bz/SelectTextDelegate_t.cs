/*
 * Declares a delegate that receives the NumericUpDown control whose text is to be selected.
 */
using System.Windows.Forms;

namespace bz
{
    unsafe delegate void SelectTextDelegate_t(NumericUpDown aControl);
}
