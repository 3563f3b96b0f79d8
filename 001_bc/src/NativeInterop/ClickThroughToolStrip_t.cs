/*
 * A ToolStrip that, when a click also activates its window, still acts on that click rather than
 * letting it be swallowed.
 */
using System;
using System.Windows.Forms;

namespace NativeInterop
{
    internal class ClickThroughToolStrip_t : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        public ClickThroughToolStrip_t()
        {
        }

        protected override void WndProc(ref Message aMessage)
        {
            base.WndProc(ref aMessage);
            if (aMessage.Msg == WM_MOUSEACTIVATE)
            {
                // Windows answers MA_ACTIVATEANDEAT by activating the window and then dropping the
                // click; replacing it with MA_ACTIVATE keeps the activation and delivers the
                // click.
                if (aMessage.Result.ToInt32() == MA_ACTIVATEANDEAT)
                {
                    aMessage.Result = (IntPtr)MA_ACTIVATE;
                }
            }
        }
    }
}
