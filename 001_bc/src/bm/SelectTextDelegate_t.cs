/*
 * Callback type taking one WinForms NumericUpDown and returning nothing.
 */
namespace bf {

  internal delegate void SelectTextDelegate_t(System.Windows.Forms.NumericUpDown A_0);

}
