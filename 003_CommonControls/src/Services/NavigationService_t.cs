using System;
using System.Collections.Generic;
using System.Diagnostics;
using Common.View;

namespace Common.Services
{
  /// <summary>
  /// Keeps one page of each type, the current page and the pages left behind. Subclasses route
  /// each action to NavigateTo or PerformBackAction.
  /// </summary>
  public abstract class NavigationService_t : NavigationServiceIntf_t
  {
    public event EventHandler<PageEventArgs_t> CurrentPageChanged;

    public abstract void PerformAction(NavigationAction_t aAction);

    public PageBase_t GetCurrentPage()
    {
      return mCurrentPage;
    }

    /// <summary>
    /// The title of the page Back returns to, or an empty string when there is none.
    /// </summary>
    public string PreviousPageTitle()
    {
      return mHistory.Count > 0 ? mHistory.Peek().Title : string.Empty;
    }

    /// <summary>
    /// Shows the page of the given type, created on its first visit, and keeps the current page
    /// for Back.
    /// </summary>
    protected void NavigateTo(Type aPageType, NavigationAction_t aAction)
    {
      PageBase_t vPage;
      if (!mPages.TryGetValue(aPageType, out vPage))
      {
        vPage = (PageBase_t)Activator.CreateInstance(aPageType);
        mPages[aPageType] = vPage;
      }
      if (mCurrentPage != null)
      {
        mHistory.Push(mCurrentPage);
      }
      ChangeCurrentPage(vPage, aAction);
    }

    protected void PerformBackAction()
    {
      if (mHistory.Count > 0)
      {
        ChangeCurrentPage(mHistory.Pop(), new BackAction_t());
      }
    }

    protected void WriteActionNotSupportedDebug(NavigationAction_t aAction)
    {
      Debug.WriteLine("Navigation action " + (aAction == null ? "null" : aAction.GetType().Name) + " is not supported on page " + (mCurrentPage == null ? "none" : mCurrentPage.GetType().Name));
    }

    private void ChangeCurrentPage(PageBase_t aPage, NavigationAction_t aAction)
    {
      PageBase_t vOldPage = mCurrentPage;
      mCurrentPage = aPage;
      if (CurrentPageChanged != null)
      {
        CurrentPageChanged(this, new PageEventArgs_t(vOldPage, aPage, aAction));
      }
    }

    protected readonly Dictionary<Type, PageBase_t> mPages = new Dictionary<Type, PageBase_t>();
    protected readonly Stack<PageBase_t> mHistory = new Stack<PageBase_t>();
    protected PageBase_t mCurrentPage;
  }
}
