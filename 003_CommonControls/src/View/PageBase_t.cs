using System.Windows.Controls;
using Common.ViewModel;

namespace Common.View
{
  /// <summary>
  /// Base of the pages a navigation service shows. A page's view model is its data context and is
  /// started with the navigation action each time the page is navigated to.
  /// </summary>
  public class PageBase_t : Page, ViewBaseIntf_t
  {
    public ViewModelBase_t ViewModel
    {
      get { return DataContext as ViewModelBase_t; }
    }

    public virtual void OnNavigatedTo(PageEventArgs_t aArgs)
    {
      if (ViewModel != null)
      {
        ViewModel.Initialize(aArgs.Action);
      }
    }

    public virtual void OnNavigatedFrom(PageEventArgs_t aArgs)
    {
    }
  }
}
