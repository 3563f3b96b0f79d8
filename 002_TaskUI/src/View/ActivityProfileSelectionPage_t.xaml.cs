/*
 * Code-behind for the activity profile list page. PerformProfileSelection passes the chosen
 * profile's type to the shared controller, and does nothing when there is no view model or no
 * selected profile.
 */
namespace TaskUI.View
{
    using System.Windows;
    using System.Windows.Controls;
    using TaskUI.View;
    using TaskUI.ViewModel;

    /// <summary>
    /// Interaction logic for ActivityProfileSelectionPage.xaml
    /// </summary>
    public partial class ActivityProfileSelectionPage_t : Common.View.PageBase_t
    {
        public ActivityProfileSelectionPage_t()
        {
            this.InitializeComponent();
            // Clears any selection so the page opens with no profile chosen.
            mProfileListView.SelectedValue = null;
        }

        public void PerformProfileSelection()
        {
            var viewModel = DataContext as ActivityProfileSelectionViewModel_t;
            if (viewModel != null && viewModel.SelectedProfile != null)
            {
                TaskUI.Controller.TaskUIController_t.Instance.SetActivityProfile(viewModel.SelectedProfile.Type);
            }
        }
    }
}
