/*
 * Code-behind for the task list page. PerformTaskSelection hands the selected task's type to the
 * shared controller. Whenever the selection changes or the page loads, an alert balloon is placed
 * over the selected list item. The balloon shows for tasks flagged ShowAlert, or for three
 * internet-dependent tasks while offline; otherwise it is hidden.
 */
namespace TaskUI.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using TaskUI.Controller;
    using TaskUI.Model;
    using TaskUI.View;
    using TaskUI.ViewModel;

    /// <summary>
    /// Interaction logic for TaskSelectionPage.xaml
    /// </summary>
    public partial class TaskSelectionPage_t : Common.View.PageBase_t 
    {
        public TaskSelectionPage_t()
        {
            this.InitializeComponent();
            mTaskListView.SelectedValue = null;
        }

        public void PerformTaskSelection()
        {
            var viewModel = DataContext as TaskSelectionViewModel_t;
            if (viewModel != null)
            {
                TaskUIController_t.Instance.PerformTask(viewModel.SelectedTask.Type);
            }
        }

        private void HandleSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            UpdateBalloon();
        }

        private void HandlePageLoaded(Object sender, RoutedEventArgs e)
        {
            UpdateBalloon();
        }

        /// <summary>
        /// If the balloon does not exist, this returns without showing or hiding anything; every
        /// other path that does not show the balloon ends in Hide, including no selection and no
        /// view model.
        /// </summary>
        private void UpdateBalloon()
        {
            if (mAlertBalloon == null)
            {
                return;
            }

            TaskSelectionViewModel_t viewModel = DataContext as TaskSelectionViewModel_t;
            if (mTaskListView.SelectedItem != null && viewModel != null)
            {
                // Being offline alone only lets the code get past this check, because the next
                // step limits the internet alert to three task types: offline with eTripPlanner
                // and ShowAlert false still hides the balloon.
                if (viewModel.SelectedTask.ShowAlert || !viewModel.IsConnectedToInternet)
                {
                    // The container can be null if the item has no generated container, and then
                    // the balloon is hidden.
                    FrameworkElement selectedItemFrameworkElement =
                        mTaskListView.ItemContainerGenerator.ContainerFromItem(mTaskListView.SelectedItem) as
                        FrameworkElement;
                    if (selectedItemFrameworkElement != null)
                    {
                        bool showInternetAlert = !viewModel.IsConnectedToInternet &&
                            (viewModel.SelectedTask.Type == TaskType_t.eFindAdventure ||
                             viewModel.SelectedTask.Type == TaskType_t.eDownloadBirdsEye ||
                             viewModel.SelectedTask.Type == TaskType_t.eViewTutorialVids);
                        bool showTaskAlert = viewModel.SelectedTask.ShowAlert;
                        if (showInternetAlert ||
                            showTaskAlert)
                        {
                            mAlertBalloon.PlacementTarget = selectedItemFrameworkElement;
                            mAlertBalloon.Show();
                            return;
                        }
                    }
                }
            }

            mAlertBalloon.Hide();
        }
    }
}
