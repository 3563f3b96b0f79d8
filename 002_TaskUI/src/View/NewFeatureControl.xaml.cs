/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaskUI.View
{
    /// <summary>
    /// Interaction logic for NewFeatureControl.xaml
    /// </summary>
    public partial class NewFeatureControl_t : UserControl
    {
        public NewFeatureControl_t()
        {
            InitializeComponent();
        }

    }
}
