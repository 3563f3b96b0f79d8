/*
 * Builds a paged catalog of activity profiles for a selection screen and tracks which profile the
 * user picked. The constructor fills AllProfiles with pages of at most eight profiles, then sets
 * CurrentProfilePageIndex. That setter publishes the visible page in Profiles and recomputes the
 * back and forward flags, which also gate the paging commands. SelectedProfile falls back to a
 * placeholder profile when nothing is chosen. Both its setter and Initialize enable the navigation
 * service's accept action only for a real choice, and the item and clear commands are how the view
 * changes the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using GalaSoft.MvvmLight.CommandWpf;

using Common.Services;
using Common.View;

using TaskUI.Model;

namespace TaskUI.ViewModel
{
    public sealed class ActivityProfileSelectionViewModel_t : TaskUIViewModelBase_t
    {
        /// <summary>
        /// Pages of profiles, where each inner collection is one screen page; it must be set before
        /// CurrentProfilePageIndex, because that setter indexes into it.
        /// </summary>
        private ObservableCollection<ObservableCollection<AcitivityProfile_t>> mAllProfiles;
        private ObservableCollection<AcitivityProfile_t> mProfiles;
        /// <summary>
        /// Zero-based page index into mAllProfiles; the setter does no bounds check, so callers
        /// rely on the Show flags to stay in range.
        /// </summary>
        private int mCurrentProfilePageIndex;
        /// <summary>
        /// Null means nothing is chosen; the SelectedProfile getter hides this by returning
        /// mNoProfileSelection instead.
        /// </summary>
        private AcitivityProfile_t mSelectedProfile;
        private bool mShowBackProfilePageButton;
        private bool mShowForwardProfilePageButton;
        /// <summary>
        /// Placeholder profile of type eProfileUndefined that is returned in place of a null
        /// selection; the accept checks compare against it by reference to decide whether accept is
        /// enabled.
        /// </summary>
        private AcitivityProfile_t mNoProfileSelection;

        /// <summary>
        /// Names passed to Set for change notification; each string must match its property's name
        /// for bindings to update, so ShowForwardProfileButtonPropertyName carries
        /// "ShowForwardProfilePageButton" even though the constant is named differently.
        /// </summary>
        public const string AllProfilesPropertyName = "AllProfiles";
        public const string ProfilesPropertyName = "Profiles";
        public const string CurrentProfilePageIndexPropertyName = "CurrentProfilePageIndex";
        public const string SelectedProfilePropertyName = "SelectedProfile";
        public const string ShowBackProfilePageButtonPropertyName = "ShowBackProfilePageButton";
        public const string ShowForwardProfileButtonPropertyName = "ShowForwardProfilePageButton";

        public ActivityProfileSelectionViewModel_t(NavigationServiceIntf_t aNavService) : base(aNavService)
        {
            // Setup profiles.
            var allProfiles = new ObservableCollection<ObservableCollection<AcitivityProfile_t>>();
            // Page currently being filled; it starts null so the first iteration always opens a
            // page.
            ObservableCollection<AcitivityProfile_t> profiles = null;
            // Walks the enum values 1 through 14 in numeric order, so the on-screen order of
            // profiles follows the enum's numeric order; eProfileUndefined and values with no case
            // add nothing.
            for (int i = 1; i < 15; i++)
            {
                // The check runs before each add and opens a new page whenever the current page's
                // count is a multiple of eight. If all 14 values yield a profile, the first page
                // holds 8 and the second holds 6.
                if (profiles == null || profiles.Count % 8 == 0)
                {
                    profiles = new ObservableCollection<AcitivityProfile_t>();
                    allProfiles.Add(profiles);
                }

                // The cast does not validate the value; an integer with no matching member falls
                // through to the default branch.
                var profileType = (ActivityProfileType_t)i;
                switch (profileType)
                {
                    case ActivityProfileType_t.eProfileUndefined:
                        break;
                    case ActivityProfileType_t.eProfileBegin:
                        // Each case pairs a localized title and caption with an image from the
                        // TaskUI assembly's resources via a pack URI, and tags the profile with
                        // its enum value so FindProfile can locate it later.
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileAutoTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileAuto.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileAutoCaption, ActivityProfileType_t.eProfileBegin));
                        break;
                    case ActivityProfileType_t.eProfileMotorcycling:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileMotorcyclingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileMotorcycling.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileMotorcyclingCaption, ActivityProfileType_t.eProfileMotorcycling));
                        break;
                    case ActivityProfileType_t.eProfileWalking:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileWalkingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileWalking.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileWalkingCaption, ActivityProfileType_t.eProfileWalking));
                        break;
                    case ActivityProfileType_t.eProfileBicycling:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileBicyclingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileBicycling.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileBicyclingCaption, ActivityProfileType_t.eProfileBicycling));
                        break;
                    case ActivityProfileType_t.eProfileTrucking:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileTruckingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileTrucking.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileTruckingCaption, ActivityProfileType_t.eProfileTrucking));
                        break;
                    case ActivityProfileType_t.eProfileDirect:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileDirectTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileDirect.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileDirectCaption, ActivityProfileType_t.eProfileDirect));
                        break;
                    case ActivityProfileType_t.eProfileHiking:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileHikingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileHiking.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileHikingCaption, ActivityProfileType_t.eProfileHiking));
                        break;
                    case ActivityProfileType_t.eProfileMountaineering:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileMountaneeringTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileMountaineering.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileMountaineeringCaption, ActivityProfileType_t.eProfileMountaineering));
                        break;
                    case ActivityProfileType_t.eProfileTourCycling:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileTourcyclingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileTourcycling.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileTourcyclingCaption, ActivityProfileType_t.eProfileTourCycling));
                        break;                        
                    case ActivityProfileType_t.eProfileMountainBiking:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileMountainbikingTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileMountainBiking.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileMountainbikingCaption, ActivityProfileType_t.eProfileMountainBiking));
                        break;
                    case ActivityProfileType_t.eProfileAtv:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileATVTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileATV.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileATVCaption, ActivityProfileType_t.eProfileAtv));
                        break;
                    case ActivityProfileType_t.eProfileDirtBike:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileDirtBikeTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileDirtBike.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileDirtBikeCaption, ActivityProfileType_t.eProfileDirtBike));
                        break;
                    case ActivityProfileType_t.eProfileRV:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileRVTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileRV.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileRVCaption, ActivityProfileType_t.eProfileRV));
                        break;
                    case ActivityProfileType_t.eProfileOffRoad:
                        profiles.Add(new AcitivityProfile_t(Properties.Resources.ProfileOffRoadTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/ProfileOffroad.png", UriKind.RelativeOrAbsolute)), Properties.Resources.ProfileOffRoadCaption, ActivityProfileType_t.eProfileOffRoad));
                        break;
                    default:
                        break;
                }
            }
            // AllProfiles must be assigned first because the CurrentProfilePageIndex setter reads
            // AllProfiles[index]. Setting the index to 0 still fills Profiles and the button flags
            // even though the field was already 0.
            AllProfiles = allProfiles;
            CurrentProfilePageIndex = 0;

            // Created after the page setup; until this line the SelectedProfile getter would
            // return null, a case the accept checks cover by also testing for null.
            mNoProfileSelection = new AcitivityProfile_t(Properties.Resources.NoProfileTitle, new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/TaskUI;component/Resources/Images/Application.png", UriKind.RelativeOrAbsolute)), Properties.Resources.NoProfileCaption, ActivityProfileType_t.eProfileUndefined);
        }

        /// <summary>
        /// On entry, clears the DoNotShowStartUpShown flag, labels the accept action and enables it
        /// only for a real profile, so an earlier selection held by this instance keeps accept on.
        /// The work is synchronous, so a completed task is returned.
        /// </summary>
        public override Task Initialize(NavigationAction_t aAction)
        {
            NavService.NavigationState.DoNotShowStartUpShown = false;
            NavService.NavigationState.AcceptText = Properties.Resources.Choose;
            NavService.NavigationState.AcceptEnabled = SelectedProfile != mNoProfileSelection && SelectedProfile != null;

            return Task.FromResult(0);
        }

        /// <summary>
        /// Linear search across all pages that returns the first profile whose Type equals aType,
        /// or null when none matches; for example, eProfileUndefined returns null because no page
        /// holds it.
        /// </summary>
        public AcitivityProfile_t FindProfile(ActivityProfileType_t aType)
        {
            foreach (var profilePage in AllProfiles)
            {
                foreach (var profile in profilePage)
                {
                    if (aType == profile.Type)
                    {
                        return profile;
                    }
                }
            }

            return null;
               
        }

        public ObservableCollection<ObservableCollection<AcitivityProfile_t>> AllProfiles
        {
            get { return mAllProfiles; }
            set
            {
                Set(AllProfilesPropertyName, ref mAllProfiles, value);
            }
        }

        public ObservableCollection<AcitivityProfile_t> Profiles
        {
            get { return mProfiles; }
            set
            {
                Set(ProfilesPropertyName, ref mProfiles, value);
            }
        }

        /// <summary>
        /// Changing the page recomputes Profiles and both flags: back shows above page 0 and
        /// forward below the last page. With two pages, index 0 gives back false and forward true,
        /// and index 1 gives the reverse. These steps run even when Set reports no change, and an
        /// index outside AllProfiles throws.
        /// </summary>
        public int CurrentProfilePageIndex
        {
            get { return mCurrentProfilePageIndex; }
            set
            {
                Set(CurrentProfilePageIndexPropertyName, ref mCurrentProfilePageIndex, value);
                Profiles = AllProfiles[mCurrentProfilePageIndex];
                ShowBackProfilePageButton = mCurrentProfilePageIndex > 0;
                ShowForwardProfilePageButton = mCurrentProfilePageIndex < (AllProfiles.Count - 1);
            }
        }
        
        /// <summary>
        /// Once construction finishes, the getter never exposes null, and a cleared selection reads
        /// as mNoProfileSelection. The setter stores the raw value, so assigning null clears the
        /// selection.
        /// </summary>
        public AcitivityProfile_t SelectedProfile
        {
            get
            { 
                if (mSelectedProfile == null)
                {
                    return mNoProfileSelection;
                }

                return mSelectedProfile; 
            }
            set
            {
                // Assigning the same profile again makes Set return false, which leaves
                // AcceptEnabled untouched. Assigning mNoProfileSelection directly also disables
                // accept, because the comparison uses the getter's result.
                if (Set(SelectedProfilePropertyName, ref mSelectedProfile, value))
                {
                    NavService.NavigationState.AcceptEnabled = SelectedProfile != mNoProfileSelection && SelectedProfile != null;
                }
            }
        }

        public bool ShowBackProfilePageButton
        {
            get { return mShowBackProfilePageButton; }
            set
            {
                Set(ShowBackProfilePageButtonPropertyName, ref mShowBackProfilePageButton, value);
            }
        }

        public bool ShowForwardProfilePageButton
        {
            get { return mShowForwardProfilePageButton; }
            set
            {
                Set(ShowForwardProfileButtonPropertyName, ref mShowForwardProfilePageButton, value);
            }
        }

        public RelayCommand NavigateProfilePageBackCommand { get; private set; }
        public RelayCommand NavigateProfilePageForwardCommand { get; private set; }
        public RelayCommand<object> SelectItemCommand { get; set; }

        public RelayCommand ClearSelectionCommand { get; set; }

        /// <summary>
        /// The paging commands can execute only while the matching Show flag is true, which keeps
        /// CurrentProfilePageIndex within AllProfiles.
        /// </summary>
        protected override void SetupCommands()
        {
            NavigateProfilePageBackCommand = new RelayCommand(NavigateProfilePageBack,
                      () => { return ShowBackProfilePageButton; });

            NavigateProfilePageForwardCommand = new RelayCommand(NavigateProfilePageForward,
                () => { return ShowForwardProfilePageButton; });

            // Takes an untyped parameter from the view; HandleSelectActivityProfile ignores
            // anything that is not a profile.
            SelectItemCommand = new RelayCommand<object>(HandleSelectActivityProfile);


            // Clears the selection by storing null; the getter turns this into the placeholder,
            // and accept is disabled.
            ClearSelectionCommand = new RelayCommand(HandleSelectNoActivityProfile);
        }

        private void NavigateProfilePageBack()
        {
            CurrentProfilePageIndex--;
        }

        private void NavigateProfilePageForward()
        {
            CurrentProfilePageIndex++;
        }

        private void HandleSelectActivityProfile(object aItem)
        {
            // A null parameter or one that is not a profile leaves the current selection as it is.
            var profile = aItem as AcitivityProfile_t;
            if (profile != null)
            {
                SelectedProfile = profile;
            }
        }

        private void HandleSelectNoActivityProfile()
        {
            SelectedProfile = null;
        }
    }
}
