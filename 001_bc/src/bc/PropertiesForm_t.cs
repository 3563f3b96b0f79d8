/*
 * Gives a form Ctrl+Y as redo and Ctrl+Z as undo on the user data editor, except while a text box
 * has focus, where the keys pass on to normal handling; returning true marks the key as handled.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    class PropertiesForm_t : Form
    {
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override Boolean ProcessCmdKey(ref Message aMessage, Keys aKeyData)
        {
            if ((Module1.GetFocusedControl(this) is TextBox) == false)
            {
                if (aKeyData == (Keys.Control | Keys.Y))
                {
                    Module1.GetUserDataEditor().Redo();
                    return true;
                }
                else if (aKeyData == (Keys.Control | Keys.Z))
                {
                    Module1.GetUserDataEditor().Undo();
                    return true;
                }
            }

            return base.ProcessCmdKey(ref aMessage, aKeyData);
        }

    }
}
