/*
 * Holds a photo path, waypoint name, display group and URL, all set once in the constructor and
 * readable only through getters.
 */
namespace aj
{
   class ImageData_t
   {
      private string mPhotoPath;
      private string mWaypointName;
      private bc.DisplayGroup_t mDisplayGroup;
      private string mUrl;

      /// <summary>
      /// The arguments are stored as given, with no null checks; the display group comes first here
      /// but is the third property.
      /// </summary>
      public ImageData_t(bc.DisplayGroup_t aDisplayGroup, string aPhotoPath,
                         string aWaypointName, string aUrl)
      {
         mPhotoPath = aPhotoPath;
         mWaypointName = aWaypointName;
         mDisplayGroup = aDisplayGroup;
         mUrl = aUrl;
      }

      public string PhotoPath
      {
         get { return mPhotoPath; }
      }

      public string WaypointName
      {
         get { return mWaypointName; }
      }

      public bc.DisplayGroup_t DisplayGroup
      {
         get { return mDisplayGroup; }
      }

      public string Url
      {
         get { return mUrl; }
      }
   }
}
