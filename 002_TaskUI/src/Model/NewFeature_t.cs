/*
 * Observable record of a feature announcement with title, description and background image. It
 * follows the same Set pattern as the other models, so bound views update only on real changes.
 */
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace TaskUI.Model
{

  public class NewFeature_t : ObservableObject
  {
    #region Constants

    /// <summary>
    /// Passed to Set as the notification name, so each constant must stay equal to its property
    /// name.
    /// </summary>
    public const string TitlePropertyName = "Title";
    public const string DescriptionPropertyName = "Description";
    public const string BackgroundImagePropertyName = "BackgroundImage";

    #endregion

    #region Private Member

    private string mTitle = string.Empty;
    private string mDescription = string.Empty;
    private ImageSource mBackgroundImage;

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

    public string Description
    {
      get
      {
        return mDescription;
      }
      set
      {
        Set(DescriptionPropertyName, ref mDescription, value);
      }
    }

    public ImageSource BackgroundImage
    {
      get
      {
        return mBackgroundImage;
      }
      set
      {
        Set(BackgroundImagePropertyName, ref mBackgroundImage, value);
      }
    }
    #endregion
    #region public methods
    /// <summary>
    /// The empty-string defaults last only until here; a null argument replaces them as given.
    /// </summary>
    public NewFeature_t(string aTitle, string aDescription, ImageSource aBackgroundImage)
    {
      Title = aTitle;
      Description = aDescription;
      BackgroundImage = aBackgroundImage;
    }
    #endregion
  }
}
