using System;
using System.Windows.Forms;

using bc;
using gdb;

namespace af
{
	/// <summary>
	/// Row key for a geocache. The getters expose stored fields. The text ones are virtual so
	/// derived keys can replace them.
	/// </summary>
	internal class GeoCacheKey_t : FolderDataListCache_t.KeyTag_t
	{
		private string mDisplayName;
        private string mCacheType;
        private int mContainerIndex;
        private string mLocation;
        private string mPlacedBy;
        private string mCacheName;
        private Int32 mLatitude;
        private Int32 mLongitude;
        private string mFoundStatus;
        private float mDifficulty;
        private float mTerrain;
        private float mAwesomeness;
        private float mSize;

		public override string DisplayName
		{
		    get { return mDisplayName; }
		}

		/// <summary>
		/// Used for providing Cache Page with the right key.  A dataGridView will provide the dataRow
		/// of the sorted/re-ordered grid which may not have the key lined up properly.
		/// This can be used to provide the correct Key when user clicks on a specific Cache 
		/// that has been re-ordered in the grid.
		/// </summary>
		public override Object Tag
		{
		    get
		    {
                // This uses the same waypoint lookup as WaypointKey_t, narrowed to its GeoCache
                // part. It follows the key rather than the row position.
                return WaypointTag_t.Waypoint(mKey).GeoCache;
		    }
		}

        public string CacheType
        {
            get { return mCacheType; }
        }

        public int ContainerIndex
        {
            get { return mContainerIndex; }
        }

        /// <summary>
        /// Location, PlacedBy, CacheName and FoundStatus are virtual, unlike the numeric ratings,
        /// so a subclass can supply its own text.
        /// </summary>
        public virtual string Location
        {
            get { return mLocation; }
        }

        public virtual string PlacedBy
        {
            get { return mPlacedBy; }
        }

        /// <summary>
        /// The name of the Cache.
        /// 
        /// This is virtual so inherited classes can offer their own names.
        /// </summary>
        public virtual string CacheName
        {
            get { return mCacheName; }
        }

        public virtual string FoundStatus
        {
            get { return mFoundStatus; }
        }

        public float Difficulty
        {
            get { return mDifficulty; }
        }

        public float Terrain
        {
            get { return mTerrain; }
        }

        public float Awesomeness
        {
            get { return mAwesomeness; }
        }
	}
}
