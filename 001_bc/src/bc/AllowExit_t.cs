/*
 * Declares a callback that can veto an exit through CancelEventArgs and is given the Form
 * involved.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	internal delegate void AllowExit_t(CancelEventArgs aArgs, Form aFormHandle);
}
