/*
 * Holds an image's photo path, waypoint name, display group id and URL. The constructor sets all
 * four once, and they are exposed read-only.
 */
using System;

namespace bw
{
    /// <summary>
    /// Contains data associated with an image.
    /// </summary>
    class ImageData_t
    {
        private string mPhotoPath;
        private string mWaypointName;
        private System.Guid mDisplayGroupId;
        private string mUrl;

        /// <summary>
        /// The group id comes first in the parameter list even though it is the third field, so
        /// callers must pass the arguments in this order.
        /// </summary>
        public ImageData_t(System.Guid aDisplayGroupId, string aPhotoPath, string aWaypointName, string aUrl)
        {
            mPhotoPath = aPhotoPath;
            mWaypointName = aWaypointName;
            mDisplayGroupId = aDisplayGroupId;
            mUrl = aUrl;
        }

        public string PhotoPath
        {
            get
            {
                return mPhotoPath;
            }
        }

        public string WaypointName
        {
            get
            {
                return mWaypointName;
            }
        }

        public System.Guid DisplayGroupId
        {
            get
            {
                return mDisplayGroupId;
            }
        }

        public string Url
        {
            get
            {
                return mUrl;
            }
        }
    }

}
