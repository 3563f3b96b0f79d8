/*
 * Declares a void delegate type taking a NumericUpDown control.
 */
using System.Windows.Forms;

namespace co
{
    internal delegate void SelectTextDelegate_t( NumericUpDown theNud );
}
