/*
 * A Popup that shows any content in a balloon with an optional arrow on one side and can close
 * itself after a timeout. Setting ShowPopup goes through OnShowPopupChanged to Show or Hide, and
 * the timed Show shares one DispatcherTimer with Hide. ArrowPosition drives both the offset from
 * PlacePopup and, through UpdateArrow, which arrow path in the content control's template is
 * visible. The arrow is refreshed on each property change and again when the content loads,
 * because template parts can only be found once the template exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Common.Controls
{
  /// <summary>
  /// Interaction logic for BalloonPopup.xaml
  /// </summary>
  [ContentProperty("Contents")]
  public partial class BalloonPopup_t : Popup
  {
    /// <summary>
    /// Side of the balloon the arrow sits on; None hides every arrow, and PlacePopup treats None
    /// like Down.
    /// </summary>
    public enum ArrowPosition_t
    {
      Up,
      Down,
      Left,
      Right,
      None,      
    }

    /// <summary>
    /// Registered under the name Contents to match the ContentProperty attribute, so a child
    /// written inside the element in XAML is stored here.
    /// </summary>
    public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Contents", typeof(Object), typeof(BalloonPopup_t), new UIPropertyMetadata());
    private const string ArrowPositionPropertyName = "ArrowPosition";
    public static readonly DependencyProperty BackgroundColorBrushProperty = DependencyProperty.Register("BackgroundColorBrush", typeof(Brush), typeof(BalloonPopup_t),
      new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 120, 120, 120))));
    public static readonly DependencyProperty ShowPopupProperty = DependencyProperty.Register("ShowPopup", typeof(bool), typeof(BalloonPopup_t), new PropertyMetadata(false, OnShowPopupChanged));
    /// <summary>
    /// Defaults to three seconds; a zero length makes ShowPopup open the balloon with no timeout.
    /// </summary>
    public static readonly DependencyProperty PopupLengthProperty = DependencyProperty.Register("PopupLength", typeof(Duration), typeof(BalloonPopup_t), new PropertyMetadata(new Duration(TimeSpan.FromSeconds(3.0))));
    public static readonly DependencyProperty ArrowPositionProperty = DependencyProperty.Register("ArrowPosition", typeof(ArrowPosition_t), typeof(BalloonPopup_t),new UIPropertyMetadata(ArrowPosition_t.None, HandleArrowPositionPropertyChanged));
    
    public BalloonPopup_t()
    {
      InitializeComponent();
      CloseOnClick = true;
    }

    /// <summary>
    /// Returns one offset from the target's top-left corner, putting the balloon on the side
    /// opposite its arrow. For Up, with a 200-wide popup on a 100-wide target, x = -(|200-100|/2) =
    /// -50 and y is the target height, so the balloon is centred below the target. Left places it
    /// to the right, Right to the left, and Down or None above.
    /// </summary>
    public CustomPopupPlacement[] PlacePopup(Size aPopupSize, Size aTargetSize, Point aOffset)
    {
      double x;
      double y;
      ArrowPosition_t pos = ArrowPosition;
      switch (pos)
      {
        case ArrowPosition_t.Left:
          y = (aTargetSize.Height - aPopupSize.Height) / 2.0;
          x = aTargetSize.Width;
          break;
        case ArrowPosition_t.Up:
          x = -( Math.Abs(aPopupSize.Width - aTargetSize.Width) / 2.0 );          
          y = aTargetSize.Height;
          break;
        case ArrowPosition_t.Right:
          y = (aTargetSize.Height - aPopupSize.Height) / 2.0;            
          x = -aPopupSize.Width;
          break;
        default:
          x = -( Math.Abs(aPopupSize.Width - aTargetSize.Width) / 2.0 );          
          y = -aPopupSize.Height;          
          break;
      }
      CustomPopupPlacement placement = new CustomPopupPlacement(new Point(x, y), PopupPrimaryAxis.None);
      CustomPopupPlacement[] ttplace = new CustomPopupPlacement[] { placement };
      return ttplace;
    }

    /// <summary>
    /// Opens the balloon for aTimeout milliseconds. Closing it first makes an open balloon reopen,
    /// and restarting the one timer means the countdown runs from the latest call.
    /// </summary>
    public void Show(double aTimeout)
    {
      IsOpen = false;
      mTimer.Stop();

      mTimer.Interval = TimeSpan.FromMilliseconds(aTimeout);
      // The timer stops itself on the first tick, so the balloon is closed once rather than on
      // every interval.
      mTimer.Tick += (aSender, aArgs) =>
      {
        mTimer.Stop();
        if ( IsOpen )
        {
          IsOpen = false;
        }
      };
      mTimer.Start();

      Focus();      
      IsOpen = true;
    }

    /// <summary>
    /// Opens with no timeout of its own; a countdown still running from an earlier timed call is
    /// left going.
    /// </summary>
    public void Show()
    {
      IsOpen = false;
      Focus();      
      IsOpen = true;
    }

    /// <summary>
    /// Stops any pending countdown, then closes.
    /// </summary>
    public void Hide()
    {
      mTimer.Stop();
      IsOpen = false;
    }

    private DispatcherTimer mTimer = new DispatcherTimer();    
    private static void OnShowPopupChanged(DependencyObject aObject, DependencyPropertyChangedEventArgs aArgs)
    {
      BalloonPopup_t popup = aObject as BalloonPopup_t;
      
      if ( popup != null )
      {
        popup.OnShowPopupChanged(aArgs);
      }
    }
    
    /// <summary>
    /// True opens the balloon with PopupLength as the timeout, or with none when that is zero;
    /// false hides it. PopupLength must hold a fixed time span, since reading TimeSpan from
    /// Duration.Automatic or Duration.Forever throws.
    /// </summary>
    private void OnShowPopupChanged(DependencyPropertyChangedEventArgs aArgs)
    {
      // determine if the popup has been set to visable or not
      if ( (bool)aArgs.NewValue )
      {
        // show the popup
        if ( PopupLength.TimeSpan.TotalMilliseconds == 0 )
        {
          Show();
        }
        else
        {
          Show(PopupLength.TimeSpan.TotalMilliseconds);
        }
      }
      else
      {
        // hide the popup
        Hide();
      }
    }

    public object Contents
    {
      get { return GetValue(ContentProperty);}
      set { SetValue(ContentProperty, value);}
    }

    public ArrowPosition_t ArrowPosition
    {
      get { return (ArrowPosition_t)GetValue(ArrowPositionProperty);}
      set { SetValue(ArrowPositionProperty, value);}
    }

    public Brush BackgroundColorBrush
    {
      get { return (Brush)GetValue(BackgroundColorBrushProperty);}
      set { SetValue(BackgroundColorBrushProperty, value); }
    }

    public bool ShowPopup
    {
      get { return (bool)GetValue(ShowPopupProperty); }
      set { SetValue(ShowPopupProperty, value); }
    }

    public Duration PopupLength
    {
      get {return (Duration)GetValue(PopupLengthProperty); }
      set { SetValue(PopupLengthProperty, value);}
    }
    private static void HandleArrowPositionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      BalloonPopup_t popup = d as BalloonPopup_t;
      ContentControl control = popup.mContentControl;
      UpdateArrow((ArrowPosition_t)e.NewValue,  control);
    }

    /// <summary>
    /// Looks up the four named arrow paths in the content control's template and shows only the one
    /// matching aArrowPosition; None collapses all four. Any path missing from the template is
    /// skipped.
    /// </summary>
    private static void UpdateArrow(ArrowPosition_t aArrowPosition, ContentControl aContentControl)
    {      
      ContentControl control = aContentControl;      
      Path downArrow = control.Template.FindName("mDownArrow", control) as Path;
      Path upArrow = control.Template.FindName("mUpArrow", control) as Path;
      Path leftArrow = control.Template.FindName("mLeftArrow", control) as Path;
      Path rightArrow = control.Template.FindName("mRightArrow", control) as Path;

      if (downArrow != null)
      {
        downArrow.Visibility = aArrowPosition == ArrowPosition_t.Down ? Visibility.Visible : Visibility.Collapsed;
      }

      if (upArrow != null)
      {
        upArrow.Visibility = aArrowPosition == ArrowPosition_t.Up ? Visibility.Visible : Visibility.Collapsed;
      }

      if (leftArrow != null)
      {
        leftArrow.Visibility = aArrowPosition == ArrowPosition_t.Left ? Visibility.Visible : Visibility.Collapsed;
      }

      if (rightArrow != null)
      {
        rightArrow.Visibility = aArrowPosition == ArrowPosition_t.Right ? Visibility.Visible : Visibility.Collapsed;
      }

    }

    public bool CloseOnClick { get; set; }
    /// <summary>
    /// Closes on a mouse press when CloseOnClick is set; the press is not marked handled.
    /// </summary>
    private void HandleMouseDown(object aSender, MouseButtonEventArgs aArgs)
    {
      if ( CloseOnClick )
      {
        IsOpen = false;
      }
    }

    /// <summary>
    /// Reapplies the arrow once the content has loaded, which covers an ArrowPosition set before
    /// the template parts existed.
    /// </summary>
    private void HandleContentLoaded(object sender, RoutedEventArgs e)
    {
      UpdateArrow(ArrowPosition, mContentControl);
    }
  }
}
