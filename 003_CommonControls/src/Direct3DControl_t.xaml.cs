/*
 * Exposes an Image and a D3DImage declared in the control's XAML as read-only properties.
 */
namespace Common.Controls
{ 
    public partial class Direct3DControl_t 
    { 
        public System.Windows.Controls.Image Image { get { return this.mImage; } } 
        public System.Windows.Interop.D3DImage D3DImage { get { return this.mD3DImage; } } 
        public Direct3DControl_t()
        { 
            // Loads the XAML markup, which assigns the named fields these properties return.
            this.InitializeComponent(); 
        } 
    } 
}
