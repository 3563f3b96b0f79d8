/*
 * Routes navigation actions among three dialog pages, activity profile selection, intro and task
 * selection, with the page type acting as the state. PerformAction handles Back first on any page,
 * then dispatches by the current page's type to a handler that accepts only the actions valid
 * there and logs the rest. The constructor builds the shared NavigationState_t, whose commands
 * call PerformAction and take their enabled state from HasHistory, HasNext and HasAcceptAction.
 */
using GalaSoft.MvvmLight.Command;
using Common.Services;
using Common.View;
using TaskUI.View;

namespace TaskUI.Services
{
  public class TaskUINavigationService_t : NavigationService_t
  {
    #region constructor
    public TaskUINavigationService_t() : base()
    {
      mNavigationState = new NavigationState_t { GoBackCommand = new RelayCommand(() => PerformAction(new BackAction_t()), () => HasHistory()),
                                                 GoNextCommand = new RelayCommand(() => PerformAction(new NextAction_t()), () => HasNext()),
                                                 AcceptCommand = new RelayCommand(() => PerformAction(new AcceptAction_t()), () => HasAcceptAction()) };
    }
    #endregion

    /// <summary>
    /// Clears pages, history and the current page, so the next action is handled as if no page were
    /// open and goes through HandleNoPageAction.
    /// </summary>
    public void Reset()
    {
      mPages.Clear();
      mHistory.Clear();
      mCurrentPage = null;
    }

    public bool HasHistory()
    {
      return mHistory.Count > 0;
    }

    /// <summary>
    /// True on the intro page and also when no page is current; false on the two pages that finish
    /// with Accept instead.
    /// </summary>
    public bool HasNext()
    {
      return (!(GetCurrentPage() is TaskSelectionPage_t) && !(GetCurrentPage() is ActivityProfileSelectionPage_t));
    }

    /// <summary>
    /// Exact complement of HasNext, so at any moment only one of Next and Accept is enabled.
    /// </summary>
    public bool HasAcceptAction()
    {
      return (GetCurrentPage() is TaskSelectionPage_t || GetCurrentPage() is ActivityProfileSelectionPage_t);
    }

    public bool HasCancel()
    {
      return true;
    }

    /// <summary>
    /// Back is tested first so it works from every page; a current page of any other type ignores
    /// the action without logging.
    /// </summary>
    public override void PerformAction(NavigationAction_t aAction)
    {
      if (aAction is BackAction_t)
      {
        PerformBackAction();
      }
      else if (GetCurrentPage() == null)
      {
        HandleNoPageAction(aAction);
      }
      else if (GetCurrentPage() is ActivityProfileSelectionPage_t)
      {
        HandleAcitivityProfileSelectionPageAction(aAction);
      }
      else if (GetCurrentPage() is IntroPage_t)
      {
        HandleIntroPageAction(aAction);
      }
      else if (GetCurrentPage() is TaskSelectionPage_t)
      {
        HandleTaskSelectionPageAction(aAction);
      }
    }


    public NavigationState_t NavigationState
    {
      get { return mNavigationState; }
    }

    #region private helper methods
    /// <summary>
    /// Used while no page is current, for example after Reset; the first page action chooses the
    /// starting page.
    /// </summary>
    private void HandleNoPageAction(NavigationAction_t aAction)
    {
      if (aAction is ActivityProfileSelectionPageAction_t)
      {
        NavigateTo(typeof(ActivityProfileSelectionPage_t), aAction);
      }
      else if (aAction is IntroPageAction_t)
      {
        NavigateTo(typeof(IntroPage_t), aAction);
      }
      else if (aAction is TaskSelectionPageAction_t)
      {
        NavigateTo(typeof(TaskSelectionPage_t), aAction);
      }
      else
      {
        WriteActionNotSupportedDebug(aAction);
      }
    }

    private void HandleIntroPageAction(NavigationAction_t aAction)
    {
      if (aAction is TaskSelectionPageAction_t || aAction is NextAction_t)
      {
        NavigateTo(typeof(TaskSelectionPage_t), aAction);
      }
      else
      {
        WriteActionNotSupportedDebug(aAction);
      }
    }

    /// <summary>
    /// Example: Accept on the profile page applies the selection, then moves to the intro page; the
    /// move still happens if the page cast yields null.
    /// </summary>
    private void HandleAcitivityProfileSelectionPageAction(NavigationAction_t aAction)
    {
      if (aAction is AcceptAction_t)
      {
        ActivityProfileSelectionPage_t aPage = GetCurrentPage() as ActivityProfileSelectionPage_t;
        if (aPage != null)
        {
          aPage.PerformProfileSelection();
        }
        NavigateTo(typeof(IntroPage_t), aAction);
      }
      else
      {
        WriteActionNotSupportedDebug(aAction);
      }
    }

    /// <summary>
    /// Accept hands the choice to the page and stays here; no navigation follows.
    /// </summary>
    private void HandleTaskSelectionPageAction(NavigationAction_t aAction)
    {
      if (aAction is AcceptAction_t)
      {
        TaskSelectionPage_t aPage = GetCurrentPage() as TaskSelectionPage_t;
        if (aPage != null)
        {
          aPage.PerformTaskSelection();
        }
      }
      else
      {
        WriteActionNotSupportedDebug(aAction);
      }
    }
    #endregion
    #region private data
    private NavigationState_t mNavigationState;
    #endregion
  }
}
