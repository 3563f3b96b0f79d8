namespace Common.View
{
  /// <summary>
  /// An action handed to a navigation service; the service routes it by its type.
  /// </summary>
  public class NavigationAction_t
  {
  }

  /// <summary>
  /// Goes back to the page before the current one.
  /// </summary>
  public class BackAction_t : NavigationAction_t
  {
  }

  /// <summary>
  /// Goes on to the page after the current one.
  /// </summary>
  public class NextAction_t : NavigationAction_t
  {
  }
}
