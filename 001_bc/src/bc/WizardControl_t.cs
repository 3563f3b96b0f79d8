/*
 * Abstract base for wizard pages; the dialog passes its object to DisplayContent before showing
 * the page.
 */
using System.Windows.Forms;

namespace bc {
    abstract class WizardControl_t : UserControl {
        public abstract void DisplayContent(object aObject);
        public abstract void ClearContent();
    }
}
