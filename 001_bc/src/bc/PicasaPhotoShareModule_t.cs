/*
 * Photo-share module holding a GData photos service client, which the constructor leaves null.
 */
namespace bc {

  internal partial class PicasaPhotoShareModule_t : bc.PhotoShareModuleIntf_t {

    private Google.GData.Photos.PicasaService mPicasaService;

    #region Construction and destruction

    public PicasaPhotoShareModule_t() {
      mPicasaService = null;
    }

    #endregion
  }

}
