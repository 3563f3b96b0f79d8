/*
 * Login, album listing and photo upload all follow the same path. A Start method packs its inputs
 * into an args object and passes it to RunWorkerAsync. The DoWork handler then hands the worker
 * and the event args to the selected module, which reads Argument and sets Result. All three share
 * mWorker, so a Start call made while another request is still running makes RunWorkerAsync throw
 * InvalidOperationException. Each Start must therefore wait for the previous completion handler.
 * HandleProgressChanged serves all three requests.
 */
namespace bc {

  /// <summary>
  /// The three requests run one at a time on the shared worker: each start wires its DoWork,
  /// completion and progress handlers (the completion handlers unwire them), and the work itself is
  /// the selected module's. With no module selected the request completes unsuccessfully.
  /// </summary>
  internal partial class PhotoShareManager_t {

    public void StartLogin(string aUserName, string aPassword) {
      mWorker.DoWork             += new System.ComponentModel.DoWorkEventHandler(HandleRequestLogin);
      mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleRequestLoginCompleted);
      mWorker.ProgressChanged    += new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);
      // The user name and password travel in this args object, and the module casts aArgs.Argument
      // back to it on the worker thread.
      mWorker.RunWorkerAsync(new PhotoShareModuleLoginArgs_t(aUserName, aPassword));
    }

    public void StartRequestAlbums() {
      mWorker.DoWork             += new System.ComponentModel.DoWorkEventHandler(HandleRequestAlbums);
      mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleRequestAlbumsCompleted);
      mWorker.ProgressChanged    += new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);
      // No argument is passed, so aArgs.Argument is null when HandleRequestAlbums and the module
      // run.
      mWorker.RunWorkerAsync();
    }

    public void StartUploadPhotos(System.Collections.Generic.List<bc.PhotoUpload_t> aPhotos, string aAlbumId) {
      mWorker.DoWork             += new System.ComponentModel.DoWorkEventHandler(HandleUploadPhotos);
      mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HanldeUploadPhotosCompleted);
      mWorker.ProgressChanged    += new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);
      // The photo list and album id are packed together so that UploadPhotos can read both from
      // aArgs.Argument.
      mWorker.RunWorkerAsync(new PhotoShareModuleUploadArgs_t(aPhotos, aAlbumId));
    }

    private void HandleRequestLogin(object sender, System.ComponentModel.DoWorkEventArgs aArgs) {
      if (HasSelectedPhotoShareModule()) {
        // Passing mWorker lets the module copy its CancellationPending into aArgs.Cancel.
        SelectedPhotoShareModule().Login(mWorker, aArgs);
      } else {
        // The new result object still gives the completion handler a Result of the expected type
        // to read.
        aArgs.Result = new PhotoShareModuleResult_t();
      }
    }

    private void HandleRequestAlbums(object sender, System.ComponentModel.DoWorkEventArgs aArgs) {
      if (HasSelectedPhotoShareModule()) {
        SelectedPhotoShareModule().RequestAlbums(mWorker, aArgs);
      } else {
        aArgs.Result = new PhotoShareModuleAlbumRequestResult_t();
      }
    }

    private void HandleUploadPhotos(object sender, System.ComponentModel.DoWorkEventArgs aArgs) {
      if (HasSelectedPhotoShareModule()) {
        SelectedPhotoShareModule().UploadPhotos(mWorker, aArgs);
      } else {
        aArgs.Result = new PhotoShareModuleUploadRequestResult_t();
      }
    }
  }

}
