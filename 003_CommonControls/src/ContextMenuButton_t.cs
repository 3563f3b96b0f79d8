/*
 * A button that cannot take focus and opens its ContextMenu under itself as soon as the left mouse
 * button goes down.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Common.Controls
{
  public class ContextMenuButton_t : Button
  {
    public ContextMenuButton_t()
    {
      Focusable = false;
      ClickMode = ClickMode.Press;
    }


    protected override void OnClick()
    {
      // Any other way of clicking collapses the menu instead; ContextMenu must be set, or this
      // throws.
      if (Mouse.LeftButton == MouseButtonState.Pressed)
      {
        ContextMenu.IsEnabled = true;
        ContextMenu.PlacementTarget = this;
        ContextMenu.IsOpen = true;
        ContextMenu.Visibility = System.Windows.Visibility.Visible;
      }
      else
      {
        ContextMenu.Visibility = System.Windows.Visibility.Collapsed;
      }
    }
  }
}
