using System.Windows.Forms;

namespace bc {
    partial class SizableWizardDialog_t {
        /// <summary>
        /// A wizard window that the user can size, owned by the given form; its pages are shown
        /// through Display.
        /// </summary>
        public SizableWizardDialog_t(Form aOwner) : base(aOwner) {
            InitializeComponent();
        }
    }
}
