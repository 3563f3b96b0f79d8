/*
 * A decorator that fits its single child into the largest rectangle with ratio AspectRatio (width
 * over height) that fits the given space, and centres it there. Measure and arrange apply the same
 * fit, and changing the ratio triggers a new measure.
 */
#region


using System;
using System.Windows;
using System.Windows.Controls;


#endregion

namespace Common.Controls
{
  public class FixedAspectRatioBox_t : Decorator
  {
    
    public static readonly DependencyProperty AspectRatioProperty
        = DependencyProperty.Register("AspectRatio", typeof(double), typeof(FixedAspectRatioBox_t),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsMeasure), ValidateAspectRatio);

    
    public double AspectRatio
    {
      get { return (double)GetValue(AspectRatioProperty); }
      set { SetValue(AspectRatioProperty, value); }
    }

    /// <summary>
    /// Rejects non-double, zero, negative, infinite and NaN ratios, so the property system throws
    /// when such a value is set.
    /// </summary>
    private static bool ValidateAspectRatio(Object aValue)
    {
      if (!(aValue is double))
      {
        return false;
      }

      double ratio = (double)aValue;
      return ratio > 0 && !double.IsInfinity(ratio) && !double.IsNaN(ratio);
    }

    protected override Size MeasureOverride(Size aAvailableSize)
    {
      double width = aAvailableSize.Width;
      double height = aAvailableSize.Height;
      // With no child, or under an unbounded constraint such as the stacking direction of a
      // StackPanel, the box asks for no space.
      if (Child == null || double.IsInfinity(height) || double.IsInfinity(width))
      {
        return new Size(0,0);
      }

      // Example: 400 by 200 with ratio 1.5 gives 2 > 1.5, so the width shrinks to 300 and the
      // height stays 200.
      double available_ratio = aAvailableSize.Width / aAvailableSize.Height;
      if (available_ratio > AspectRatio)
      {
        width = height * AspectRatio;
      }
      else
      {
        height = width / AspectRatio;
      }

      Child.Measure(new Size(width, height));

      return Child.DesiredSize;
    }

    protected override Size ArrangeOverride(Size aFinalSize)
    {
      if (Child == null)
      {
        return aFinalSize;
      }
      
      double width = aFinalSize.Width;
      double height = aFinalSize.Height;
      double remaining_width = 0;
      double remaining_height = 0;

      // Same fit as in measure. The unused strip is split evenly on both sides, so 400 by 200 at
      // ratio 1.5 places the child 50 in from the left.
      double available_ratio = aFinalSize.Width / aFinalSize.Height;
      if (available_ratio > AspectRatio)
      {
        width = height * AspectRatio;
        remaining_width = aFinalSize.Width - width;
      }
      else
      {
        height = width / AspectRatio;
        remaining_height = aFinalSize.Height - height;
      }

      Child.Arrange(new Rect(new Point(remaining_width / 2.0, remaining_height / 2.0), new Size(width, height)));

      return aFinalSize;
    }
  }
}
