/*
 * A top-level dialog window that also holds the Main entry point, which creates it and blocks in
 * ShowDialog. Loading initializes the view model taken from the DataContext, and unloading calls
 * MvvmLight's Cleanup on it. Closing takes two passes. The first close request is cancelled while
 * the ClosingAnimation storyboard plays. When the storyboard completes, a flag is set and Close is
 * called again, and this second pass cleans up the view model.
 */
namespace TaskUI.View
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media.Animation;

    using GalaSoft.MvvmLight;
    
    using TaskUI.Utilities;
    using TaskUI.ViewModel;

    #endregion

    /// <summary>
    /// Interaction logic for TaskShellWindow.xaml
    /// </summary>
    public partial class TaskShellWindow_t : Window, Common.View.ViewBaseIntf_t
    {
        /// <summary>
        /// Registered without metadata, so the default value is null until something sets it.
        /// </summary>
        public static readonly DependencyProperty TargetLocationLeftProperty =
            DependencyProperty.Register("TargetLocationLeft", typeof(Nullable<Double>), typeof(TaskShellWindow_t));

        public static readonly DependencyProperty TargetLocationTopProperty =
            DependencyProperty.Register("TargetLocationTop", typeof(Nullable<Double>), typeof(TaskShellWindow_t));

        private Boolean hasPlayedClosingAnimation = false;

        public TaskShellWindow_t()
        {
            // Runs before InitializeComponent, so the application resources are prepared before
            // the window's XAML is loaded.
            SharedDictionaryManager.EnsureApplicationResources();
            this.InitializeComponent();
            this.Loaded += HandleLoaded;
            this.Unloaded += HandleUnloaded;
            Closing += HandleClosing;
        }

        public Common.ViewModel.ViewModelBase_t ViewModel
        {
            get { return this.DataContext as Common.ViewModel.ViewModelBase_t; }
        }

        public Nullable<Double> TargetLocationLeft
        {
            get { return (Nullable<Double>)this.GetValue(TargetLocationLeftProperty); }
            set { this.SetValue(TargetLocationLeftProperty, value); }
        }

        public Nullable<Double> TargetLocationTop
        {
            get { return (Nullable<Double>)this.GetValue(TargetLocationTopProperty); }
            set { this.SetValue(TargetLocationTopProperty, value); }
        }

        protected virtual void HandleLoaded(Object aSender, RoutedEventArgs aArgs)
        {
            if (this.ViewModel != null)
            {
                // Initialize is passed null; with no DataContext view model, nothing is
                // initialized.
                this.ViewModel.Initialize(null);
            }
        }

        protected virtual void HandleUnloaded(Object aSender, RoutedEventArgs aArgs)
        {
            if (this.ViewModel != null)
            {
                ((ViewModelBase)this.ViewModel).Cleanup();
            }
        }

        private void HandleClosing(Object aSender, CancelEventArgs aCancelEventArgs)
        {
            if (!hasPlayedClosingAnimation)
            {
                // Cancelling keeps the window open while the animation runs;
                // HandleClosingAnimationCompleted then calls Close again with the flag set.
                aCancelEventArgs.Cancel = true;
                Storyboard closingAnimation = this.Resources["ClosingAnimation"] as Storyboard;
                closingAnimation.Completed += HandleClosingAnimationCompleted;
                closingAnimation.Begin();
                return;
            }

            // Reached only on the close request that follows the completed animation.
            if (this.ViewModel != null)
            {
                ((ViewModelBase)this.ViewModel).Cleanup();
            }
        }

        [STAThread]
        private static Int32 Main()
        {
            Window window = new TaskShellWindow_t();
            window.ShowDialog();
            return 0;
        }

        private void HandleClosingAnimationCompleted(Object sender, EventArgs e)
        {
            hasPlayedClosingAnimation = true;
            Storyboard closingAnimation = this.Resources["ClosingAnimation"] as Storyboard;
            // Removing the handler stops it from piling up on the window's storyboard resource.
            closingAnimation.Completed -= HandleClosingAnimationCompleted;
            Close();
        }
    }
}
