/*
 * Observable record for one selectable activity profile, holding its title, icon, caption and
 * profile type. Each setter goes through MVVM Light's Set, which raises PropertyChanged under the
 * matching name constant only when the value changes, so bound views refresh.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace TaskUI.Model
{
  public class AcitivityProfile_t : ObservableObject
  {
    #region Constants

    /// <summary>
    /// Each constant must equal its property name exactly, because views are notified by this
    /// string.
    /// </summary>
    public const string TitlePropertyName = "Title";
    public const string LargeIconPropertyName = "LargeIcon";
    public const string LongCaptionPropertyName = "LongCaption";
    public const string TypePropertyName = "Type";


    #endregion

    #region Private Member

    private string mTitle = string.Empty;
    private ImageSource mLargeIcon;
    private string mLongCaption = string.Empty;
    /// <summary>
    /// Has no initializer, so it holds the enum's default value until the constructor assigns it.
    /// </summary>
    private ActivityProfileType_t mType;
    #endregion

    #region Public properties

    public string Title
    {
      get
      {
        return mTitle;
      }
      set
      {
        Set(TitlePropertyName, ref mTitle, value);
      }
    }

    public ImageSource LargeIcon
    {
      get
      {
        return mLargeIcon;
      }
      set
      {
        Set(LargeIconPropertyName, ref mLargeIcon, value);
      }
    }

    public string LongCaption
    {
      get
      {
        return mLongCaption;
      }
      set
      {
        Set(LongCaptionPropertyName, ref mLongCaption, value);
      }
    }

    public ActivityProfileType_t Type
    {
      get
      {
        return mType;
      }
      set
      {
        Set(TypePropertyName, ref mType, value);
      }
    }
    #endregion
    #region public methods
    /// <summary>
    /// Assigns through the setters rather than the fields; no one can be subscribed yet, so the
    /// notifications raised here reach no listener.
    /// </summary>
    public AcitivityProfile_t(string aTitle, ImageSource aLargeIcon, string aLongCaption, ActivityProfileType_t aType)
    {
      Title = aTitle;
      LargeIcon = aLargeIcon;
      LongCaption = aLongCaption;
      Type = aType;
    }
    #endregion
  }
}
