/*
 * Contract for photo-share modules: three operations that run as BackgroundWorker work with its
 * args, plus a display name.
 */
namespace bc {

  internal interface PhotoShareModuleIntf_t {
    void Login(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
    void RequestAlbums(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
    void UploadPhotos(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
    string Name();
  }

}
