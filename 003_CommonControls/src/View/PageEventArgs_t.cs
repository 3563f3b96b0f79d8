using System;

namespace Common.View
{
  /// <summary>
  /// A change of the current page: the page left (null for the first page), the page shown, and
  /// the action that led there.
  /// </summary>
  public class PageEventArgs_t : EventArgs
  {
    public PageEventArgs_t(PageBase_t aOldPage, PageBase_t aNewPage, NavigationAction_t aAction)
    {
      OldPage = aOldPage;
      NewPage = aNewPage;
      Action = aAction;
    }

    public PageBase_t OldPage { get; private set; }
    public PageBase_t NewPage { get; private set; }
    public NavigationAction_t Action { get; private set; }
  }
}
