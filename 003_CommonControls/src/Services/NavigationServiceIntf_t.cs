namespace Common.Services
{
  /// <summary>
  /// The navigation service as the view models are handed it; each dialog's service implements
  /// it through NavigationService_t.
  /// </summary>
  public interface NavigationServiceIntf_t
  {
  }
}
