/*
 * Declares the events the manager raises. Login, album and upload requests each have a completion
 * event carrying a success flag and message, and a cancellation event. Worker progress is
 * forwarded through ProgressChanged.
 */
namespace bc {

  internal partial class PhotoShareManager_t : System.IDisposable {

    #region Member function implementations

    public event PhotoShareManagerRequestCompleteHandler_t LoginRequestCompleted;
    public event PhotoShareManagerRequestCancelHandler_t LoginRequestCancelled;
    public event PhotoShareManagerRequestCompleteHandler_t AlbumsRequestCompleted;
    public event PhotoShareManagerRequestCancelHandler_t AlbumsRequestCancelled;
    public event PhotoShareManagerRequestCompleteHandler_t UploadPhotosCompleted;
    public event PhotoShareManagerRequestCancelHandler_t UploadPhotosCancelled;
    public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

    #endregion
  }

}
