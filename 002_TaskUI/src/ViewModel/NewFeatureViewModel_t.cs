/*
 * Presents a rotating carousel of two new-feature entries built in the constructor, and advances
 * it every four seconds with a DispatcherTimer. CurrentNewFeatureIndex drives everything: its
 * setter picks CurrentNewFeature from NewFeatures, and that setter restarts the timer. As a
 * result, both automatic ticks and picks made through ChangeNewFeatureCommand give each entry a
 * full interval.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Command;

using Common.Services;
using Common.View;

using TaskUI.Model;
namespace TaskUI.ViewModel
{
    public sealed class NewFeatureViewModel_t : TaskUIViewModelBase_t
    {
        public const string NewFeaturesPropertyName = "NewFeatures";
        public const string CurrentNewFeaturePropertyName = "CurrentNewFeature";
        public const string CurrentNewFeatureIndexPropertyName = "CurrentNewFeatureIndex";

        private ObservableCollection<NewFeature_t> mNewFeatures;
        private NewFeature_t mCurrentNewFeature;
        /// <summary>
        /// Starts at -1 so that setting index 0 counts as a change; otherwise Set would return
        /// false and CurrentNewFeature would stay null.
        /// </summary>
        private int mCurrentNewFeatureIndex = -1;

        /// <summary>
        /// Ticks on the dispatcher of the thread that created this view model, so HandleTimerTick
        /// can update bound properties directly.
        /// </summary>
        private DispatcherTimer mFeatureTimer = new DispatcherTimer();

        public NewFeatureViewModel_t(NavigationServiceIntf_t aNavService)
            : base(aNavService)
        {
            ChangeNewFeatureCommand = new RelayCommand<object>(ChangeNewFeature);

            var newFeatures = new ObservableCollection<NewFeature_t>();

            var newFeature = new NewFeature_t(
                Properties.Resources.NewFeatureTaskTitle,
                Properties.Resources.NewFeatureTaskLauncher,
                new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/NewFeatureTaskUI.png", UriKind.RelativeOrAbsolute)));

            var newMainFeature = new NewFeature_t(
                Properties.Resources.NewFeatureTitle,
                Properties.Resources.NewFeautresMain,
                new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/NewFeatureMainScreen.png", UriKind.RelativeOrAbsolute)));

            newFeatures.Add(newFeature);
            newFeatures.Add(newMainFeature);

            // Assigning the collection selects index 0, which starts the timer through the
            // CurrentNewFeature setter before the tick handler and interval below are attached.
            NewFeatures = newFeatures;
          
            mFeatureTimer.Tick += HandleTimerTick;
            mFeatureTimer.Interval = new TimeSpan(0, 0, 4);
            mFeatureTimer.Start();
        }

        public override Task Initialize(NavigationAction_t aAction)
        {
            NavService.NavigationState.DoNotShowStartUpShown = true;
            return Task.FromResult(0);
        }

        public ObservableCollection<NewFeature_t> NewFeatures
        {
            get { return mNewFeatures; }
            set 
            {
                // Only the first assignment, made while nothing is shown, jumps to index 0;
                // replacing the list later leaves both the index and CurrentNewFeature unchanged.
                if (Set(NewFeaturesPropertyName, ref mNewFeatures, value) && CurrentNewFeature == null)
                {
                    CurrentNewFeatureIndex = 0;
                }
            }
        }

        public NewFeature_t CurrentNewFeature
        {
            get { return mCurrentNewFeature; }
            set
            {
                if (Set(CurrentNewFeaturePropertyName, ref mCurrentNewFeature, value))
                {
                    // Stop followed by Start resets the interval, so the next automatic advance
                    // comes four seconds after any change.
                    mFeatureTimer.Stop();
                    mFeatureTimer.Start();
                }
            }
        }

        public int CurrentNewFeatureIndex
        {
            get { return mCurrentNewFeatureIndex; }
            set
            {
                // Only a real change updates CurrentNewFeature; an index outside NewFeatures
                // throws.
                if (Set(CurrentNewFeatureIndexPropertyName, ref mCurrentNewFeatureIndex, value))
                {
                    CurrentNewFeature = NewFeatures[CurrentNewFeatureIndex];
                }
            }
        }

        public RelayCommand<object> ChangeNewFeatureCommand { get; set; }

        protected override void SetupCommands()
        {

        }

        private void HandleTimerTick(object sender, EventArgs e)
        {
            // Wraps to the first entry after the last, so with two entries the index goes 0, 1, 0,
            // 1.
            if (CurrentNewFeatureIndex + 1 >= NewFeatures.Count)
            {
                CurrentNewFeatureIndex = 0;
            }
            else
            {
                CurrentNewFeatureIndex = CurrentNewFeatureIndex + 1;
            }
 
        }

        private void ChangeNewFeature(object aObject)
        {
            var feature = aObject as NewFeature_t;
            if (feature != null)
            {
                // Finds the given feature's position with Equals and selects the first match. An
                // unknown feature or a parameter that is not a NewFeature_t changes nothing.
                // Picking the current entry does not restart the timer, because the index does not
                // change.
                for (int i = 0; i < NewFeatures.Count; i++)
                {
                    if (feature.Equals(NewFeatures[i]))
                    {
                        CurrentNewFeatureIndex = i;
                        break;
                    }
                }
            }
        }
    }
}
