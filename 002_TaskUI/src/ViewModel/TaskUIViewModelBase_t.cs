/*
 * Base for the dialog's view models. It stores the navigation service, and each subclass builds
 * its commands in SetupCommands.
 */
using Common.Services;
using Common.ViewModel;
using TaskUI.Services;

namespace TaskUI.ViewModel
{
  public abstract class TaskUIViewModelBase_t : ViewModelBase_t
  {
    #region public methods
    /// <summary>
    /// mNavService is assigned before SetupCommands so commands can use it; SetupCommands runs
    /// before the subclass constructor body, so it must not depend on fields set there.
    /// </summary>
    public TaskUIViewModelBase_t(NavigationServiceIntf_t aNavService)
    {
      mNavService = aNavService;
      SetupCommands();
    }

    #endregion
    protected abstract void SetupCommands();

    #region public properties
    /// <summary>
    /// Null when the stored service is not a TaskUINavigationService_t; mNavService keeps the
    /// interface type.
    /// </summary>
    public TaskUINavigationService_t NavService
    {
      get { return mNavService as TaskUINavigationService_t; }
    }

    #endregion
    #region protected data
    protected readonly NavigationServiceIntf_t mNavService;
    #endregion
  }
}
