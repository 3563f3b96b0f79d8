/*
 * A decorator that draws its child in the top half of its area and a vertically flipped, fading
 * copy in the bottom half. Measure asks for twice the child's height, and arrange gives the child
 * the upper half. OnRender then paints the copy with a VisualBrush of the child under a
 * linear-gradient opacity mask that runs from StartPoint to EndPoint. Both points affect
 * rendering, so changing either one repaints.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Common.Controls
{
  public class ReflectionControl_t : System.Windows.Controls.Decorator
  {
    public static readonly DependencyProperty StartPointProperty;
    public static readonly DependencyProperty EndPointProperty;

    static ReflectionControl_t()
    {
      StartPointProperty = DependencyProperty.Register("StartPoint", typeof(Point), typeof(ReflectionControl_t),
        new FrameworkPropertyMetadata
        {
          DefaultValue = new Point(0, -3), // Making the default value < 0 makes the gradient start out more transparent so we don't see a hard line
          AffectsRender = true
        });

      EndPointProperty = DependencyProperty.Register("EndPoint", typeof(Point), typeof(ReflectionControl_t),
        new FrameworkPropertyMetadata
        {
          DefaultValue = new Point(0, .5),
          AffectsRender = true
        });
    }

    [Description("The starting point of the opacity gradient")]
    public Point StartPoint
    {
      get { return (Point)GetValue(StartPointProperty); }
      set { SetValue(StartPointProperty, value); }
    }

    [Description("The ending point of the opacity gradient")]
    public Point EndPoint
    {
      get { return (Point)GetValue(EndPointProperty); }
      set { SetValue(EndPointProperty, value); }
    }

    protected override Size MeasureOverride(Size aConstraint)
    {
      if (Child == null)
      {
        return new Size(0, 0);
      }

      Child.Measure(aConstraint);
      Size desired_size = Child.DesiredSize;

      // Example: a child wanting 100 by 40 makes the box ask for 100 by 80, with the extra 40 as
      // room for the reflection.
      return new Size(desired_size.Width, Child.DesiredSize.Height * 2);
    }

    protected override Size ArrangeOverride(Size aArrangeBounds)
    {
      if (Child == null)
      {
        return new Size(0, 0);
      }

      // The child is confined to the top half whatever its own height, which leaves the lower half
      // for OnRender.
      Child.Arrange(new Rect(0, 0, aArrangeBounds.Width, aArrangeBounds.Height / 2));

      return aArrangeBounds;
    }

    /// <summary>
    /// Both brushes are created on the first render and then reused; later renders only update the
    /// visual, the transform and the gradient ends.
    /// </summary>
    private System.Windows.Media.VisualBrush mReflection;
    private System.Windows.Media.LinearGradientBrush mOpacityMask;

    protected override void OnRender(System.Windows.Media.DrawingContext aDrawingContext)
    {
      base.OnRender(aDrawingContext);

      FrameworkElement element = Child as FrameworkElement;
      if (element == null)
      {
        return;
      }

      // The child's bounds in this control's coordinates; the reflection rectangle has the same
      // size and sits directly beneath them.
      System.Windows.Media.GeneralTransform general = element.TransformToAncestor(this);
      Rect rect = general.TransformBounds(new Rect(new Point(0, 0), element.RenderSize));
      Rect reverse_rect = new Rect(rect.X, rect.Y + rect.Height, rect.Width, rect.Height);
     
      // A vertical flip with scale -1, centred on the midpoint of the reflection rectangle.
      ScaleTransform transform = new ScaleTransform(1, -1)
      {
        CenterX = (reverse_rect.Right + reverse_rect.Left) / 2,
        CenterY = (reverse_rect.Bottom + reverse_rect.Top) / 2
      };

      if (mReflection == null)
      {
        mReflection = new System.Windows.Media.VisualBrush();
      }

      mReflection.Visual = Child;
      mReflection.Transform = transform;

      if (mOpacityMask == null)
      {
        mOpacityMask = new System.Windows.Media.LinearGradientBrush();
        // Black is full opacity and transparent is none, so the copy fades from the start point
        // toward the end point.
        mOpacityMask.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Black, 0));
        mOpacityMask.GradientStops.Add(new System.Windows.Media.GradientStop(Colors.Transparent, 1.0));
      }

      // With the brush's default relative mapping, these points are fractions of the reflection
      // rectangle. From (0,-3) to (0,0.5), the top edge lies 3/3.5 of the way along and is about
      // 14% opaque, and the copy is gone halfway down.
      mOpacityMask.StartPoint = StartPoint;
      mOpacityMask.EndPoint = EndPoint;

      // The mask covers only the reflection rectangle drawn before Pop.
      aDrawingContext.PushOpacityMask(mOpacityMask);
      aDrawingContext.DrawRectangle(mReflection, null, reverse_rect);      
      aDrawingContext.Pop();
    }
  }
}
