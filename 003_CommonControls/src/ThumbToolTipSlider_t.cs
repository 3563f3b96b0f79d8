/*
 * A slider that copies ThumbToolTip onto the thumb inside its template. The thumb is found by
 * searching the visual tree. A tooltip set before the template exists is copied when the slider
 * loads, and later changes are copied straight away.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Common.Controls
{
  public class ThumbToolTipSlider_t : Slider
  {
    public ThumbToolTipSlider_t()
    {
      // By Loaded the template's visual tree normally exists, so the thumb can be found.
      Loaded += HandleSliderLoaded;
    }

    public static readonly DependencyProperty ThumbProperty;

    private static readonly DependencyPropertyKey ThumbPropertyKey
        = DependencyProperty.RegisterReadOnly(ThumbPropertyName, typeof(Thumb), typeof(ThumbToolTipSlider_t), new UIPropertyMetadata());

    private const string ThumbPropertyName = "Thumb";    

    static ThumbToolTipSlider_t()
    {
      ThumbProperty = ThumbPropertyKey.DependencyProperty;
    }

    public static readonly DependencyProperty ThumbToolTipProperty
        = DependencyProperty.Register(ThumbToolTipPropertyName, typeof(Object), typeof(ThumbToolTipSlider_t), new UIPropertyMetadata((Object)null, new PropertyChangedCallback(HandleThumbToolTipChanged)));

    private const string ThumbToolTipPropertyName = "ThumbToolTip";    

    /// <summary>
    /// Searched afresh on every read; null until the template has created a thumb.
    /// </summary>
    public Thumb Thumb
    {
      get { return GetThumb(this) as Thumb; }
    }

    public Object ThumbToolTip
    {
      get { return GetValue(ThumbToolTipProperty); }
      set { SetValue(ThumbToolTipProperty, value); }
    }
    private static void HandleThumbToolTipChanged(DependencyObject aSender, DependencyPropertyChangedEventArgs aArgs)
    {
      ThumbToolTipSlider_t ttslider = aSender as ThumbToolTipSlider_t;
      // With no thumb yet, the value is dropped here and picked up by the Loaded handler.
      if (ttslider.Thumb != null)
      {
        ttslider.Thumb.ToolTip = aArgs.NewValue;
      }
    }

    /// <summary>
    /// Depth-first search that returns aRoot itself if it is a Thumb, otherwise the first Thumb
    /// found among its descendants, or null when there is none.
    /// </summary>
    private static DependencyObject GetThumb(DependencyObject aRoot)
    {
      if (aRoot is Thumb)
      {
        return aRoot;
      }

      DependencyObject thumb = null;
      int children = VisualTreeHelper.GetChildrenCount(aRoot);
      for (int index = 0; index < children; index++)
      {
        thumb = GetThumb(VisualTreeHelper.GetChild(aRoot, index));

        if (thumb is Thumb)
        {
          return thumb;
        }
      }

      return thumb;
    }

    private static void ThumbToolTipChanged(DependencyObject aSender, DependencyPropertyChangedEventArgs aArgs)
    {
      ThumbToolTipSlider_t slider = aSender as ThumbToolTipSlider_t;
      if ( slider.Thumb != null )
      {
        slider.UpdateThumbToolTip();
      }
    }

    private void HandleSliderLoaded(Object aSender, RoutedEventArgs aArgs)
    {
      UpdateThumbToolTip();
    }

    private void UpdateThumbToolTip()
    {
      Thumb thumb = Thumb;
      if (thumb != null)
      {
        thumb.ToolTip = ThumbToolTip;
      }
    }
  }
}
