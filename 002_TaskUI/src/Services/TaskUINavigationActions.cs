/*
 * Marker action types that each name a target page; the navigation service branches on their
 * runtime type alone, so they carry no data.
 */
using Common.View;

namespace TaskUI.Services
{
  internal class TaskSelectionPageAction_t : NavigationAction_t
  {
  }

  internal class IntroPageAction_t : NavigationAction_t
  {
  }

  internal class ActivityProfileSelectionPageAction_t : NavigationAction_t
  {
  }
}
