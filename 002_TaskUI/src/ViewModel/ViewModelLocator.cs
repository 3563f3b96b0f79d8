/*
 * Registers the navigation service and the window's view models with MvvmLight's SimpleIoc, and
 * exposes each view model as a property for XAML bindings. The static constructor runs once,
 * before the first instance or property use, and points ServiceLocator at SimpleIoc.Default.
 */
using Common.Services;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Practices.ServiceLocation;
using TaskUI.Services;

namespace TaskUI.ViewModel
{
	/// <summary>
	/// This class contains static references to all the view models in the
	/// application and provides an entry point for the bindings.
	/// </summary>
	public class ViewModelLocator
	{
		static ViewModelLocator()
		{
			ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // View models that ask for NavigationServiceIntf_t in their constructors receive the
            // same default TaskUINavigationService_t instance.
            SimpleIoc.Default.Register<NavigationServiceIntf_t, TaskUINavigationService_t>();

            SimpleIoc.Default.Register<TaskUIViewModel_t>();
            SimpleIoc.Default.Register<ActivityProfileSelectionViewModel_t>();
            SimpleIoc.Default.Register<IntroViewModel_t>();
            SimpleIoc.Default.Register<NewFeatureViewModel_t>();
            SimpleIoc.Default.Register<TaskSelectionViewModel_t>();
        }

		#region Properties

		public TaskUIViewModel_t TaskUIViewModel
		{
			get
			{
                // GetInstance without a key creates the view model on first request and returns
                // that same instance afterwards, so every binding shares one object per type.
                return ServiceLocator.Current.GetInstance<TaskUIViewModel_t>();
			}
		}

        public ActivityProfileSelectionViewModel_t ActivityProfileSelectionViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ActivityProfileSelectionViewModel_t>();
            }
        }

        public IntroViewModel_t IntroViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<IntroViewModel_t>();
            }
        }

        public NewFeatureViewModel_t NewFeatureViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<NewFeatureViewModel_t>();
            }
        }

        public TaskSelectionViewModel_t TaskSelectionViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<TaskSelectionViewModel_t>();
            }
        }
        #endregion // Properties
    }
}
