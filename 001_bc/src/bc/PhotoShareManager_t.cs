/*
 * Keeps a list of photo-share modules, stores the selected index in the user's application
 * options, and runs login, album and upload requests on one shared BackgroundWorker.
 * BackgroundWorker refuses a second RunWorkerAsync while IsBusy, so only one request runs at a
 * time. Each completion handler first detaches its own work, completion and progress handlers so
 * the next request can wire its own. It then raises the matching cancelled event, or reads the
 * typed result, refills the album or upload list where there is one, and raises the completed
 * event. Worker progress is forwarded unchanged.
 */
namespace bc {

  internal partial class PhotoShareManager_t : System.IDisposable {

    /// <summary>
    /// CancelAsync only sets CancellationPending. The work routine must notice it and set the args'
    /// Cancel for a completion handler to see Cancelled. This works because the constructor sets
    /// WorkerSupportsCancellation; without it, CancelAsync throws InvalidOperationException.
    /// </summary>
    public void CancelRequestAsync() {
      if (!mWorker.CancellationPending) {
        mWorker.CancelAsync();
      }
    }

    /// <summary>
    /// An index outside the module list falls back to -1, which HasSelectedPhotoShareModule treats
    /// as "no module selected". The chosen index is written back to the application options either
    /// way.
    /// </summary>
    public void SelectPhotoShareModule(int aIndex) {
      if (aIndex >= 0 && aIndex < mPhotoShareModules.Count) {
        mSelectedPhotoShareModuleIndex = aIndex;
      } else {
        mSelectedPhotoShareModuleIndex = -1;
      }
      
      // With the single module the constructor adds, SelectPhotoShareModule(1) stores -1 here; the
      // next constructor clamps that back to 0.
      Module1.GetUserSettings().ApplicationOptions.SelectedPhotoShareService = mSelectedPhotoShareModuleIndex;
    }

    public string SelectedPhotoShareModuleName() {
      // The guard is needed because SelectedPhotoShareModule indexes the list directly, and index
      // -1 would throw ArgumentOutOfRangeException.
      return (HasSelectedPhotoShareModule()) ? SelectedPhotoShareModule().Name() : string.Empty;
    }

    public int SelectedPhotoShareModuleIndex() {
      return mSelectedPhotoShareModuleIndex;
    }

    /// <summary>
    /// Names come out in list order, so position i is the index SelectPhotoShareModule accepts.
    /// Each call builds a new list.
    /// </summary>
    public System.Collections.Generic.List<string> PhotoShareModules() {
      System.Collections.Generic.List<string> lModuleNames = new System.Collections.Generic.List<string>();

      System.Collections.Generic.List<bc.PhotoShareModuleIntf_t>.Enumerator lEnumerator = mPhotoShareModules.GetEnumerator();
      while (lEnumerator.MoveNext()) {
        bc.PhotoShareModuleIntf_t lModule = lEnumerator.Current;
        lModuleNames.Add(lModule.Name());
      }

      return lModuleNames;
    }

    /// <summary>
    /// A running request is asked to stop, and the worker goes.
    /// </summary>
    private void acsu() {
      // The worker is disposed straight after the request; Dispose does not wait for the work
      // routine to finish.
      if (mWorker.IsBusy && !mWorker.CancellationPending) {
        mWorker.CancelAsync();
      }
      mWorker.Dispose();
    }

    #region Disposable implementation

    /// <summary>
    /// Only the disposing path does anything; Dispose(false) releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        acsu();
      }
    }
    
    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    #endregion

    #region Event handlers

    private void HandleRequestLoginCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs aArgs)
    {
      // Unhooking all three clears the shared worker for the next request. If this handler stayed
      // attached, it would also run when a later request completes.
      mWorker.DoWork             -= new System.ComponentModel.DoWorkEventHandler(HandleRequestLogin);
      mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HandleRequestLoginCompleted);
      mWorker.ProgressChanged    -= new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);
      
      // Cancelled is set when the work routine set the args' Cancel. Reading Result then throws
      // InvalidOperationException, so that branch skips it.
      if (aArgs.Cancelled) {
        if (this.LoginRequestCancelled != null) {
          this.LoginRequestCancelled();
        }
      } else {
        // If the work routine threw, reading Result rethrows that exception wrapped in a
        // TargetInvocationException.
        bc.PhotoShareModuleResult_t lResult = (PhotoShareModuleResult_t)aArgs.Result;
        PhotoShareManagerRequestCompleteHandler_t lHandler = LoginRequestCompleted;
        if (lHandler != null) {
          lHandler(lResult.mSucceded, lResult.mMessage);
        }
      }
    }

    private void HandleRequestAlbumsCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs aArgs)
    {
      mWorker.DoWork             -= new System.ComponentModel.DoWorkEventHandler(HandleRequestAlbums);
      mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HandleRequestAlbumsCompleted);
      mWorker.ProgressChanged    -= new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);

      if (aArgs.Cancelled) {
        if (this.AlbumsRequestCancelled != null) {
          this.AlbumsRequestCancelled();
        }
      } else {
        bc.PhotoShareModuleAlbumRequestResult_t lResult = (bc.PhotoShareModuleAlbumRequestResult_t)aArgs.Result;
        // mPhotoAlbums goes through Erase and then the result's Transfer before any subscriber
        // runs, so handlers reading PhotoAlbums see the new state.
        Cli.Infrastructure.Collections.Erase(mPhotoAlbums);
        lResult.Transfer(mPhotoAlbums);
        PhotoShareManagerRequestCompleteHandler_t lHandler = this.AlbumsRequestCompleted;
        if (lHandler != null) {
          lHandler(lResult.mSucceded, lResult.mMessage);
        }
      }
    }

    private void HanldeUploadPhotosCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs aArgs)
    {
      mWorker.DoWork             -= new System.ComponentModel.DoWorkEventHandler(HandleUploadPhotos);
      mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HanldeUploadPhotosCompleted);
      mWorker.ProgressChanged    -= new System.ComponentModel.ProgressChangedEventHandler(this.HandleProgressChanged);

      if (aArgs.Cancelled) {
        if (this.UploadPhotosCancelled != null) {
          this.UploadPhotosCancelled();
        }
      } else {
        bc.PhotoShareModuleUploadRequestResult_t lResult = (bc.PhotoShareModuleUploadRequestResult_t)aArgs.Result;
        // The same order as for albums, applied to mUploadResults before UploadPhotosCompleted
        // fires.
        Cli.Infrastructure.Collections.Erase(mUploadResults);
        lResult.Transfer(mUploadResults);
        PhotoShareManagerRequestCompleteHandler_t lHandler = this.UploadPhotosCompleted;
        if (lHandler != null) {
          lHandler(lResult.mSucceded, lResult.mMessage);
        }
      }
    }

    private void HandleProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
      if (this.ProgressChanged != null)
      {
        // The sender passed on is the worker, not this manager.
        this.ProgressChanged(sender, e);
      }
    }

    #endregion

    #region Member functions

    private bc.PhotoShareModuleIntf_t SelectedPhotoShareModule() {
      // Precondition: the index must be a valid position; callers check
      // HasSelectedPhotoShareModule first.
      return mPhotoShareModules[mSelectedPhotoShareModuleIndex];
    }

    /// <summary>
    /// Index -1 serves as the "none selected" marker.
    /// </summary>
    private bool HasSelectedPhotoShareModule() {
      return (mSelectedPhotoShareModuleIndex != -1);
    }

    #endregion

    #region Construction and destruction

    public PhotoShareManager_t() {
      mPhotoShareModules        = new System.Collections.Generic.List<bc.PhotoShareModuleIntf_t>();
      mWorker                   = new System.ComponentModel.BackgroundWorker();
      mSelectedPhotoShareModuleIndex = 1;
      mPhotoAlbums              = new System.Collections.Generic.List<BaseCamp.Client.PhotoAlbum_t>();
      mUploadResults            = new System.Collections.Generic.List<bc.PhotoUpload_t>();

      mPhotoShareModules.Add(new bc.PicasaPhotoShareModule_t());

      // Only one module is registered, so Count - 1 is 0. A stored 3 becomes Max(0,3)=3, then
      // Min(0,3)=0, and a stored -1 also becomes 0. The clamped value is not written back to the
      // settings.
      mSelectedPhotoShareModuleIndex = Module1.GetUserSettings().ApplicationOptions.SelectedPhotoShareService;
      mSelectedPhotoShareModuleIndex = System.Math.Max(0, mSelectedPhotoShareModuleIndex);
      mSelectedPhotoShareModuleIndex = System.Math.Min(mPhotoShareModules.Count - 1, mSelectedPhotoShareModuleIndex);

      // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is true.
      mWorker.WorkerReportsProgress = true;
      mWorker.WorkerSupportsCancellation = true;
    }

    #endregion

    #region Member variables

    private System.Collections.Generic.List  <bc.PhotoShareModuleIntf_t> mPhotoShareModules;
    private System.ComponentModel.BackgroundWorker mWorker;
    private int mSelectedPhotoShareModuleIndex;
    private System.Collections.Generic.List  <BaseCamp.Client.PhotoAlbum_t> mPhotoAlbums;
    private System.Collections.Generic.List  <bc.PhotoUpload_t> mUploadResults;

    #endregion

    #region Properties

    /// <summary>
    /// This returns the live list, which the album completion handler refills in place, so a held
    /// reference reflects later requests.
    /// </summary>
    public System.Collections.Generic.List<BaseCamp.Client.PhotoAlbum_t> PhotoAlbums {
      get {
        return mPhotoAlbums;
      }
    }

    public System.Collections.Generic.List<bc.PhotoUpload_t> UploadResults {
      get {
        return mUploadResults;
      }
    }

    public bool IsBusy {
      get {
        return mWorker.IsBusy;
      }
    }

    public bool CancellationPending {
      get {
        return mWorker.CancellationPending;
      }
    }

    #endregion
  }

}
