/*
 * Row data for one geocache in the folder data list cache. Each stored field is exposed through a
 * read-only getter, so nothing here changes a value after it is stored. Tag differs from the other
 * getters: it resolves the geocache from Key on every read instead of returning a field.
 */
namespace cr
{
    internal class GeoCacheKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mDisplayName;
        private string mCacheType;
        private int mContainerIndex;
        private string mLocation;
        private string mPlacedBy;
        private string mCacheName;
        private int mLatitude;
        private int mLongitude;
        private string mFoundStatus;
        private float mDifficulty;
        private float mTerrain;
        private float mAwesomeness;
        private float mSize;

        /// <summary>
        /// Overrides the base display name with the value stored in mDisplayName.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                string a = this.mDisplayName;
                return a;
            }
        }

        /// <summary>
        /// Looks up the waypoint for this Key on every read and returns its GeoCache rather than
        /// the waypoint itself, unlike WaypointKey_t.
        /// </summary>
        public override object Tag
        {
            get
            {
                object a = bc.WaypointTag_t.Waypoint(this.Key).GeoCache;
                return a;
            }
        }

        public string CacheType
        {
            get
            {
                string a = this.mCacheType;
                return a;
            }
        }

        public int ContainerIndex
        {
            get
            {
                int a = this.mContainerIndex;
                return a;
            }
        }

        /// <summary>
        /// Virtual, like PlacedBy, CacheName and FoundStatus, so a subclass may supply these
        /// strings differently.
        /// </summary>
        public virtual string Location
        {
            get
            {
                string a = this.mLocation;
                return a;
            }
        }

        public virtual string PlacedBy
        {
            get
            {
                string a = this.mPlacedBy;
                return a;
            }
        }

        public virtual string CacheName
        {
            get
            {
                string a = this.mCacheName;
                return a;
            }
        }

        public virtual string FoundStatus
        {
            get
            {
                string a = this.mFoundStatus;
                return a;
            }
        }

        /// <summary>
        /// Difficulty, terrain and awesomeness are floats, so fractional values such as 1.5 are
        /// kept as they are.
        /// </summary>
        public float Difficulty
        {
            get
            {
                float a = this.mDifficulty;
                return a;
            }
        }

        public float Terrain
        {
            get
            {
                float a = this.mTerrain;
                return a;
            }
        }

        public float Awesomeness
        {
            get
            {
                float a = this.mAwesomeness;
                return a;
            }
        }
    }
}
