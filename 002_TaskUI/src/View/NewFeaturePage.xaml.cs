using Common.View;

namespace TaskUI.View
{
    /// <summary>
    /// Interaction logic for NewFeaturePage.xaml
    /// </summary>
    public partial class NewFeaturePage_t : PageBase_t
    {
        /// <summary>
        /// Page with no logic beyond loading its XAML.
        /// </summary>
        public NewFeaturePage_t()
        {
            InitializeComponent();
        }
    }
}
