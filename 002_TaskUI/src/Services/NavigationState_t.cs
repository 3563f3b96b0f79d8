/*
 * Bindable state for the dialog's navigation bar: which buttons are shown, whether accept is
 * enabled, the accept label and whether the startup opt-out is shown. Each bool or string property
 * raises PropertyChanged through Set when it changes. The three commands are plain auto-properties
 * without notification, so they must be assigned before a view binds to them;
 * TaskUINavigationService_t sets them in its object initializer.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace TaskUI.Services
{
  public class NavigationState_t : ObservableObject
  {
    #region Constants

    public const string GoBackShownPropertyName = "GoBackShown";
    public const string GoNextShownPropertyName = "GoNextShown";
    public const string CancelShownPropertyName = "CancelShown";
    /// <summary>
    /// The constant is spelled AccpetShown, but its value is "AcceptShown", which matches the
    /// property that views watch.
    /// </summary>
    public const string AccpetShownPropertyName = "AcceptShown";
    public const string AcceptEnabledPropertyName = "AcceptEnabled";
    public const string AcceptTextPropertyName = "AcceptText";
    public const string DoNotShowStartUpShownPropertyName = "DoNotShowStartUpShown";


    #endregion

    #region Private Member

    private bool mGoBackShown;
    private bool mGoNextShown;
    private bool mCancelShown;
    private bool mAccpetShown;
    private bool mAcceptEnabled;
    /// <summary>
    /// Starts empty rather than null, so a bound label shows nothing until text is set.
    /// </summary>
    private string mAcceptText = string.Empty;
    private bool mDoNotShowStartUpShown;
    #endregion

    #region Public properties

    public bool GoBackShown
    {
      get
      {
        return mGoBackShown;
      }
      set
      {
        Set(GoBackShownPropertyName, ref mGoBackShown, value);
      }
    }

    public bool GoNextShown
    {
      get
      {
        return mGoNextShown;
      }
      set
      {
        Set(GoNextShownPropertyName, ref mGoNextShown, value);
      }
    }

    public bool CancelShown
    {
      get
      {
        return mCancelShown;
      }
      set
      {
        Set(CancelShownPropertyName, ref mCancelShown, value);
      }
    }

    public bool AcceptShown
    {
      get
      {
        return mAccpetShown;
      }
      set
      {
        Set(AccpetShownPropertyName, ref mAccpetShown, value);
      }
    }

    public bool AcceptEnabled
    {
      get
      {
        return mAcceptEnabled;
      }
      set
      {
        Set(AcceptEnabledPropertyName, ref mAcceptEnabled, value);
      }
    }

    public string AcceptText
    {
      get
      {
        return mAcceptText;
      }
      set
      {
        Set(AcceptTextPropertyName, ref mAcceptText, value);
      }
    }

    public bool DoNotShowStartUpShown
    {
      get
      {
        return mDoNotShowStartUpShown;
      }
      set
      {
        Set(DoNotShowStartUpShownPropertyName, ref mDoNotShowStartUpShown, value);
      }
    }

    /// <summary>
    /// Assigned once at construction by the navigation service; replacing a command later would not
    /// notify views already bound, since these properties raise no change event.
    /// </summary>
    public RelayCommand GoBackCommand { get; set; }
    public RelayCommand GoNextCommand { get; set; }
    public RelayCommand AcceptCommand { get; set; }

    #endregion
  }
}
