using System.Threading.Tasks;
using Common.View;
using GalaSoft.MvvmLight;

namespace Common.ViewModel
{
  /// <summary>
  /// Base of the dialogs' view models: MVVM Light's view model, started by its view through
  /// Initialize with the navigation action that led to it (null when a window is loaded).
  /// </summary>
  public abstract class ViewModelBase_t : ViewModelBase
  {
    public virtual Task Initialize(NavigationAction_t aAction)
    {
      return Task.FromResult(0);
    }
  }
}
