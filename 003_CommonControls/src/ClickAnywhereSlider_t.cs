/*
 * A slider whose thumb jumps to the clicked point on the track, and which starts dragging when the
 * pointer slides onto the thumb with the left button already held.
 */
#region

using System;
using System.Windows;
using System.Windows.Input;

#endregion

namespace Common.Controls
{
  public class ClickAnywhereSlider_t : ThumbToolTipSlider_t
  {
    public ClickAnywhereSlider_t()
    {
      IsMoveToPointEnabled = true;
    }

    /// <summary>
    /// Moves the MouseEnter hook from the previous thumb to the one in the new template, so a
    /// re-templated slider keeps a single subscription.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // remove ourselves from the previous thumb
      if (mThumb != null)
      {
        mThumb.MouseEnter -= HandleThumbMouseEnter;
      }

      mThumb = Thumb;
      if (mThumb != null)
      {
        mThumb.MouseEnter += HandleThumbMouseEnter;
      }
    }

    /// <summary>
    /// Raises a synthetic MouseLeftButtonDown on the thumb, which is the event a Thumb starts its
    /// drag from.
    /// </summary>
    private void HandleThumbMouseEnter(Object aSender, MouseEventArgs aArgs)
    {
      if (aArgs.LeftButton == MouseButtonState.Pressed)
      {
        MouseButtonEventArgs arg = new MouseButtonEventArgs(aArgs.MouseDevice, aArgs.Timestamp, MouseButton.Left);
        arg.RoutedEvent = MouseLeftButtonDownEvent;
        var t = aSender as System.Windows.Controls.Primitives.Thumb;
        if (aSender != null)
        {
          t.RaiseEvent(arg);
        }
      }
    }

    private System.Windows.Controls.Primitives.Thumb mThumb;
  }
}
