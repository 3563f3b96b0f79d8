using System;

namespace BaseCamp.Cloud {
// Begin class ImageData_t
  internal class ImageData_t {
// Begin field string ImageData_t::mPhotoPath
    private string mPhotoPath;
// End field string ImageData_t::mPhotoPath

// Begin field string ImageData_t::mWaypointName
    private string mWaypointName;
// End field string ImageData_t::mWaypointName

// Begin field Guid ImageData_t::mDisplayGroupId
    private Guid mDisplayGroupId;
// End field Guid ImageData_t::mDisplayGroupId

// Begin field string ImageData_t::mUrl
    private string mUrl;
// End field string ImageData_t::mUrl

// Begin constructor
    public ImageData_t(Guid aDisplayGroupId, string aPhotoPath, string aWaypointName, string aUrl)
    {
      // Holds the values of one uploaded photo; every field is set once here and is read-only
      // afterwards.
      mPhotoPath = aPhotoPath;
      mWaypointName = aWaypointName;
      // Images with the same DisplayGroupId belong together; the value is stored as given and not
      // checked.
      mDisplayGroupId = aDisplayGroupId;
      mUrl = aUrl;
    }
// End constructor

// Begin property ImageData_t::PhotoPath
    public string PhotoPath
    {
      get { return mPhotoPath; }
    }
// End property ImageData_t::PhotoPath

// Begin property ImageData_t::WaypointName
    public string WaypointName
    {
      get { return mWaypointName; }
    }
// End property ImageData_t::WaypointName

// Begin property ImageData_t::DisplayGroupId
    public Guid DisplayGroupId
    {
      get { return mDisplayGroupId; }
    }
// End property ImageData_t::DisplayGroupId

// Begin property ImageData_t::Url
    public string Url
    {
      get { return mUrl; }
    }
// End property ImageData_t::Url
  }
// End class ImageData_t
} //end of namespace BaseCamp.Cloud
