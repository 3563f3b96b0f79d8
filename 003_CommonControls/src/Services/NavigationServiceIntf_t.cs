using Common.View;

namespace Common.Services
{
  /// <summary>
  /// Moves between the pages of a dialog by the actions handed to it.
  /// </summary>
  public interface NavigationServiceIntf_t
  {
    void PerformAction(NavigationAction_t aAction);
  }
}
