/*
 * Holds one image entry's display group id, photo path, waypoint name and URL. Each value is set
 * once in the constructor and exposed only through read-only properties, so an instance does not
 * change after it is created.
 */
using System;

namespace ac
{
   class ImageData_t
   {
   private string mPhotoPath;
   private string mWaypointName;
   private Guid mDisplayGroupId;
   private string mUrl;
   public ImageData_t(Guid aDisplayGroupId, string aPhotoPath, string aWaypointName, string aUrl)
   {
   mPhotoPath = aPhotoPath;
   mWaypointName = aWaypointName;
   mDisplayGroupId = aDisplayGroupId;
   mUrl = aUrl;
   }
   public string PhotoPath
   {
   get {
      return mPhotoPath;
      }
   }
   public string WaypointName
   {
   get {
      return mWaypointName;
      }
   }
   public Guid DisplayGroupId
   {
   get {
      return mDisplayGroupId;
      }
   }
   public string Url
   {
   get {
      return mUrl;
      }
   }
   }
}
