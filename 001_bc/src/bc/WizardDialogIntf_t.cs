/*
 * Exposes a wizard's banner setter, and its header label, navigation buttons and tooltip as
 * read-only WinForms control references that callers configure directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    interface WizardDialogIntf_t
    {
        void SetBannerImage( Image aBackground, Image aLogo );
        
        Label HeaderLbl { get; }
        Button BackBtn { get; }
        Button CloseBtn { get; }
        Button NextBtn { get; }
        Button OptionBtn { get; }
        ToolTip ToolTip { get; }
    }
}
