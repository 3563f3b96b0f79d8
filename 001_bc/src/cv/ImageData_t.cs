/*
 * Immutable record of a photo path, waypoint name, display group id and URL, all set by the
 * constructor and exposed through read-only properties.
 */
using System;

namespace cv
{
	class ImageData_t
	{
		private string mPhotoPath;

		private string mWaypointName;

		private Guid mDisplayGroupId;

		private string mUrl;

		// Public Read-Only Property

		public string PhotoPath
		{
			get { return mPhotoPath; }
		}

		public string WaypointName
		{
			get { return mWaypointName; }
		}

		public Guid DisplayGroupId
		{
			get { return mDisplayGroupId; }
		}

		public string Url
		{
			get { return mUrl; }
		}

		/// <summary>
		/// Parameter order differs from field order: the group id comes first.
		/// </summary>
		public ImageData_t(Guid aDisplayGroupId, string aPhotoPath, string aWaypointName, string aUrl)
		{
			this.mPhotoPath = aPhotoPath;
			this.mWaypointName = aWaypointName;
			this.mDisplayGroupId = aDisplayGroupId;
			this.mUrl = aUrl;
		}
	}
}
