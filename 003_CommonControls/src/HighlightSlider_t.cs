/*
 * Adds three brushes to the click-anywhere slider: thumb fill defaults to white, active bar to
 * grey and inactive bar to black. The class itself never reads them, so they only take effect
 * where a style or template binds to them.
 */
#region

using System.Windows;
using System.Windows.Media;

#endregion

namespace Common.Controls
{
  public class HighlightSlider_t : ClickAnywhereSlider_t
  {
    #region fields

    /// <summary>
    /// The Brushes values are frozen shared brushes, so every instance can safely use the same
    /// default.
    /// </summary>
    public static readonly DependencyProperty ThumbFillBrushProperty = DependencyProperty.Register("ThumbFillBrush", typeof (Brush), typeof (HighlightSlider_t), new PropertyMetadata(Brushes.White));
    public static readonly DependencyProperty ActiveBarBrushProperty = DependencyProperty.Register("ActiveBarBrush", typeof (Brush), typeof (HighlightSlider_t), new PropertyMetadata(Brushes.Gray));
    public static readonly DependencyProperty InactiveBarBrushProperty = DependencyProperty.Register("InactiveBarBrush", typeof (Brush), typeof (HighlightSlider_t), new PropertyMetadata(Brushes.Black));

    #endregion

    #region Properties

    public Brush ThumbFillBrush {get {return (Brush)GetValue(ThumbFillBrushProperty);} set {SetValue(ThumbFillBrushProperty, value); } }
    
    public Brush ActiveBarBrush { get { return (Brush)GetValue(ActiveBarBrushProperty); } set { SetValue(ActiveBarBrushProperty, value); } }

    public Brush InactiveBarBrush { get { return (Brush)GetValue(InactiveBarBrushProperty); } set { SetValue(InactiveBarBrushProperty, value); } }

    #endregion
  }
}
