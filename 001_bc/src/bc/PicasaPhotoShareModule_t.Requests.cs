/*
 * Each request reads its inputs from the DoWork args and always leaves a typed result in
 * aArgs.Result, with Cancel copied from the worker's pending-cancel flag. Login replaces
 * mPicasaService on every call and clears it on failure. That field is the only sign-in state the
 * album and upload requests check, and mSignInMessage carries the failure reason from one call to
 * the next.
 */
namespace bc {

  /// <summary>
  /// The online album service's requests, run on the manager's worker. Login makes the service and
  /// signs in; albums and uploads need a signed-in service, and without one they fail with the
  /// sign-in's message (each photo's status tells it too).
  /// </summary>
  internal partial class PicasaPhotoShareModule_t {

    /// <summary>
    /// Holds the text of the last failed sign-in. A later successful login leaves it unchanged,
    /// which is harmless because it is read only while mPicasaService is null.
    /// </summary>
    private string mSignInMessage = "Not signed in.";

    public string Name() {
      return "Picasa";
    }

    public void Login(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs) {
      PhotoShareModuleLoginArgs_t lLoginArgs = (PhotoShareModuleLoginArgs_t)aArgs.Argument;
      PhotoShareModuleResult_t lResult = new PhotoShareModuleResult_t();
      mPicasaService = new Google.GData.Photos.PicasaService(System.Windows.Forms.Application.ProductName);
      mPicasaService.setUserCredentials(lLoginArgs.mUsername, lLoginArgs.mPassword);
      try {
        // The line above only stores the credentials. This call contacts the service, so a bad
        // password or a network error is thrown here and caught below.
        mPicasaService.QueryClientLoginToken();
        lResult.mSucceded = true;
      }
      catch (System.Exception lException) {
        // Dropping the half-built service makes the album and upload requests take their
        // not-signed-in path.
        mPicasaService = null;
        mSignInMessage = lException.Message;
        lResult.mMessage = lException.Message;
      }
      // When Cancel is true the worker reports the run as cancelled, and reading Result in the
      // completion handler then throws.
      aArgs.Cancel = aWorker.CancellationPending;
      aArgs.Result = lResult;
    }

    public void RequestAlbums(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs) {
      PhotoShareModuleAlbumRequestResult_t lResult = new PhotoShareModuleAlbumRequestResult_t();
      if (mPicasaService == null) {
        lResult.mMessage = mSignInMessage;
      }
      aArgs.Cancel = aWorker.CancellationPending;
      aArgs.Result = lResult;
    }

    public void UploadPhotos(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs) {
      PhotoShareModuleUploadArgs_t lUploadArgs = (PhotoShareModuleUploadArgs_t)aArgs.Argument;
      PhotoShareModuleUploadRequestResult_t lResult = new PhotoShareModuleUploadRequestResult_t();
      // The photos reach the result before the sign-in check, so even a failed request hands back
      // every photo with its status set.
      lUploadArgs.Transfer(lResult.mUploadResults);
      if (mPicasaService == null) {
        foreach (PhotoUpload_t lUpload in lResult.mUploadResults) {
          lUpload.Status = mSignInMessage;
        }
        lResult.mMessage = mSignInMessage;
      }
      aArgs.Cancel = aWorker.CancellationPending;
      aArgs.Result = lResult;
    }
  }

}
