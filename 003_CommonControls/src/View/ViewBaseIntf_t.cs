using Common.ViewModel;

namespace Common.View
{
  /// <summary>
  /// A view (window or page) whose view model is its data context.
  /// </summary>
  public interface ViewBaseIntf_t
  {
    ViewModelBase_t ViewModel { get; }
  }
}
