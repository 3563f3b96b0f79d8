/*
 * Observable description of one launchable task: display text, an icon, an alert title and
 * caption, a ShowAlert switch and the task type. The controller switches ShowAlert per task from
 * its warning flags. The enabled converter reads Type to decide whether a selection counts. Every
 * setter notifies through Set only when the value changes.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace TaskUI.Model
{
  public class Task_t : ObservableObject
  {
    #region Constants

    public const string TitlePropertyName = "Title";
    public const string LargeIconPropertyName = "LargeIcon";
    public const string LongCaptionPropertyName = "LongCaption";
    public const string AlertCaptionPropertyName = "AlertCaption";
    public const string AlertTitlePropertyName = "AlertTitle";
    /// <summary>
    /// Views bound to ShowAlert refresh when the controller changes it, because that setter raises
    /// this name.
    /// </summary>
    public const string ShowAlertPropertyName = "ShowAlert";
    public const string TypePropertyName = "Type";


    #endregion

    #region Private Member

    private string mTitle = string.Empty;
    private ImageSource mLargeIcon;
    private string mLongCaption = string.Empty;
    private string mAlertCaption = string.Empty;
    private string mAlertTitle = string.Empty;
    private bool mShowAlert;
    /// <summary>
    /// Starts as eUnknownTask, which the enabled converter maps to false, until the constructor
    /// assigns aType.
    /// </summary>
    private TaskType_t mType = TaskType_t.eUnknownTask;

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

    public string AlertCaption
    {
      get
      {
        return mAlertCaption;
      }
      set
      {
        Set(AlertCaptionPropertyName, ref mAlertCaption, value);
      }
    }

    public string AlertTitle
    {
      get
      {
        return mAlertTitle;
      }
      set
      {
        Set(AlertTitlePropertyName, ref mAlertTitle, value);
      }
    }

    public bool ShowAlert
    {
      get
      {
        return mShowAlert;
      }
      set
      {
        Set(ShowAlertPropertyName, ref mShowAlert, value);
      }
    }

    public TaskType_t Type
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
    /// aAlertTitle comes before aAlertCaption here, the reverse of the field order; both are
    /// strings, so swapped arguments at a call site still compile.
    /// </summary>
    public Task_t(string aTitle, ImageSource aLargeIcon, string aLongCaption, string aAlertTitle, string aAlertCaption, TaskType_t aType)
    {
      Title = aTitle;
      LargeIcon = aLargeIcon;
      LongCaption = aLongCaption;
      AlertTitle = aAlertTitle;
      AlertCaption = aAlertCaption;
      Type = aType;
    }
    #endregion
  }
}
