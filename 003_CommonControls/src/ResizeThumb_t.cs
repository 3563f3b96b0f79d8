/*
 * A thumb that resizes the control held in its DataContext, which must sit directly on a Canvas.
 * The thumb's VerticalAlignment and HorizontalAlignment choose the edges it drags. Each drag delta
 * changes Height and Width, and for top or left edges also Canvas.Top or Canvas.Left, so the
 * opposite edge stays put. When the drag ends, the control is pushed back inside the canvas.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Common.Controls
{
  public class ResizeThumb_t : Thumb
  {
	  public ResizeThumb_t()
	  {
		  DragDelta += HandleDragDelta;
		  DragCompleted += this.HandleDragCompleted;
	  }

	/// <summary>
	/// Shifts theItem through Canvas.Left and Canvas.Top so its top-left lies inside theCanvas,
	/// then so its right and bottom edges do. Example: a 100-wide item at x 450 on a 500-wide
	/// canvas has Left reduced by 50 and ends at 400. Both edge checks use the original position,
	/// so for an item larger than the canvas the later assignment wins.
	/// </summary>
	public static void RepositionIfOffscreen(Control theItem, Canvas theCanvas)
	{
		if ( theItem != null && theCanvas != null)
		{
			Point parent_origin = theItem.TranslatePoint(new Point(), theCanvas);
			// Not coping with canvas's nof at 0,0
			if ( parent_origin.X < 0 )
			{
				Canvas.SetLeft(theItem, Canvas.GetLeft(theItem) - parent_origin.X);
			}
			if ( parent_origin.Y < 0 )
			{
				Canvas.SetTop(theItem, Canvas.GetTop(theItem) - parent_origin.Y);
			}
			// this thwarts resizing the thumb to LARGER than canvas visible area
			if (parent_origin.X + theItem.ActualWidth > theCanvas.ActualWidth)
			{
				Canvas.SetLeft(theItem, Canvas.GetLeft(theItem) - parent_origin.X + (theCanvas.ActualWidth - theItem.ActualWidth));
			}
			if (parent_origin.Y + theItem.ActualHeight > theCanvas.ActualHeight)
			{
				Canvas.SetTop(theItem, Canvas.GetTop(theItem) - parent_origin.Y +(theCanvas.ActualHeight - theItem.ActualHeight));
			}
		}
	}

	/// <summary>
	/// Repositions only when the resized control's immediate visual parent is a Canvas.
	/// </summary>
	private void RepositionIfOffscreen()
	{
		Control control = DataContext as Control;
		if ( control != null)
		{
			Canvas canvas = VisualTreeHelper.GetParent(control) as UIElement as Canvas;
			if ( canvas != null)
			{
				RepositionIfOffscreen(control, canvas);
			}
		}
	}

	#region Private Methods
	/// <summary> Called whenever the thumb moved. </summary>
	private void HandleDragDelta(object aSender, DragDeltaEventArgs aArgs)
	{
      Control control = DataContext as Control;
      if (control != null)
      {        
        double delta;

        double required_delta;
        switch(VerticalAlignment)
        {
          case VerticalAlignment.Bottom:
            // Set the new control height (minimum MinHeight)
            required_delta = -aArgs.VerticalChange;
            // Dragging down 10 gives a delta of -10 and grows the height by 10; shrinking is
            // capped so the height never drops below MinHeight.
            delta = Math.Min(required_delta, control.ActualHeight - control.MinHeight);
            control.Height = control.ActualHeight - delta;
            
            break;
          case VerticalAlignment.Top:

            required_delta = aArgs.VerticalChange;
            // Example: height 100, MinHeight 40, top edge dragged down 80 gives delta = min(80,
            // 60) = 60, so the control moves down 60 and ends 40 tall.
            delta = Math.Min(required_delta, control.ActualHeight - control.MinHeight);
            // Move the canvas origin as the control has moved from its "anchored" TL origin            
            if (control.ActualHeight != control.MaxHeight) Canvas.SetTop(control, Canvas.GetTop(control) + delta);

            control.Height = control.ActualHeight - delta;
            
            break;
          default:
            Debug.Assert(false); // not supported resize orientation
            break;
        }

        switch (HorizontalAlignment)
        {
          case HorizontalAlignment.Left:
            required_delta = aArgs.HorizontalChange;
            delta = Math.Min(required_delta, control.ActualWidth - control.MinWidth);
            // Move the canvas origin as the control has moved from its "anchored" TL origin            
            if (control.ActualWidth != control.MaxWidth) Canvas.SetLeft(control, Canvas.GetLeft(control) + delta);
            
            control.Width = control.ActualWidth - delta;
            
            break;
          case HorizontalAlignment.Right:
            required_delta = -aArgs.HorizontalChange;
            delta = Math.Min(required_delta, control.ActualWidth - control.MinWidth);
            control.Width = control.ActualWidth - delta;
            break;
          default:
            Debug.Assert(false); // not supported resize orientation
            break;
        }
      }

	    // Marked handled so the drag is not processed again by elements further up the tree.
	    aArgs.Handled = true;
	}
	#endregion

    private void HandleDragCompleted(object s, DragCompletedEventArgs e)
    {
      this.RepositionIfOffscreen();
    }
  }
}
