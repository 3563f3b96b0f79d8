/*
 * A multiline text box without word wrap that claims the Return key as its own input, so the key
 * reaches this control's key handlers, then suppresses the key press so no line break is typed.
 */
using bc;
using System.Windows.Forms;

namespace NativeInterop {
    internal class ResizableTextBox_t : TextBox {
        // Methods
        public ResizableTextBox_t() {
            base.Multiline = true;
            this.WordWrap = false;
        }

        protected override bool IsInputKey(Keys aKey) {
            if (aKey == Keys.Return) {
                return true;
            }
            return base.IsInputKey(aKey);
        }

        protected override void OnKeyDown(KeyEventArgs aArgs) {
            if (aArgs.KeyCode == Keys.Return) {
                aArgs.SuppressKeyPress = true;
            }
            base.OnKeyDown(aArgs);
        }
    }
}
