/*
 * Defines cache keys for a folder data list, one class for each kind of item: waypoints,
 * geocaches, routes, tracks and two overlay types. Each class derives from
 * bc.FolderDataListCache_t.KeyTag_t and overrides Tag to look up the live object for its inherited
 * Key through a static lookup on the matching tag class. The key itself holds only that identity
 * plus column values kept in private fields. The other members are read-only accessors that return
 * those stored fields, not values read from the tag. Only JovlKey_t changes how equality works.
 */
using System;
using std;

namespace am
{
    /// <summary>
    /// Tag finds the waypoint again from Key each time it is read, rather than keeping a reference
    /// to it.
    /// </summary>
    class WaypointKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mDescription;
        private int mLatitude;
        private int mLongitude;
        /// <summary>
        /// These wrapper fields are created new with each key, so they start as distinct instances
        /// instead of null.
        /// </summary>
        private clr.vw mElevation = new clr.vw();
        private clr.vw mDepth = new clr.vw();
        private clr.vw mProximity = new clr.vw();
        private clr.vw mTemperature = new clr.vw();
        private gdb.DisplayMode_t mDisplayMode;
        private clr.vt mModifiedTime = new clr.vt();
        private clr.vt mCreationTime = new clr.vt();

        public override object Tag
        {
            get
            {
                // The lookup runs again on every read, and the result is not cached in this key.
                return bc.WaypointTag_t.Waypoint(Key);
            }
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
        }
    }

    /// <summary>
    /// Unlike the other keys here, this one overrides DisplayName to return its own stored name.
    /// </summary>
    class GeoCacheKey_t : bc.FolderDataListCache_t.KeyTag_t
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

        public override string DisplayName
        {
            get
            {
                return mDisplayName;
            }
        }

        public override object Tag
        {
            get
            {
                // Looks up the waypoint for Key and returns that waypoint's GeoCache member, so
                // Key identifies the waypoint that carries the cache.
                return bc.WaypointTag_t.Waypoint(Key).GeoCache;
            }
        }

        public string CacheType
        {
            get
            {
                return mCacheType;
            }
        }

        public int ContainerIndex
        {
            get
            {
                return mContainerIndex;
            }
        }

        /// <summary>
        /// Location, PlacedBy, CacheName and FoundStatus are virtual, so a subclass may supply them
        /// differently; the other accessors here cannot be overridden.
        /// </summary>
        public virtual string Location
        {
            get
            {
                return mLocation;
            }
        }

        public virtual string PlacedBy
        {
            get
            {
                return mPlacedBy;
            }
        }

        public virtual string CacheName
        {
            get
            {
                return mCacheName;
            }
        }

        public virtual string FoundStatus
        {
            get
            {
                return mFoundStatus;
            }
        }

        public float Difficulty
        {
            get
            {
                return mDifficulty;
            }
        }

        public float Terrain
        {
            get
            {
                return mTerrain;
            }
        }

        public float Awesomeness
        {
            get
            {
                return mAwesomeness;
            }
        }

    }

    /// <summary>
    /// Tag maps Key to a route through bc.RouteTag_t.Route, looked up again on every read.
    /// </summary>
    class RouteKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mProfileName;
        private double mLength;
        private clr.vu mTime = new clr.vu();
        /// <summary>
        /// Stored as a double in degrees, and the accessor returns it without any conversion.
        /// </summary>
        private double mBearingDegrees;
        private uint mViaPointCount;
        private gdb.Color_t mColor;

        public override object Tag
        {
            get
            {
                return bc.RouteTag_t.Route(Key);
            }
        }

        public string ProfileName
        {
            get
            {
                return mProfileName;
            }
        }

        public double Length
        {
            get
            {
                return mLength;
            }
        }

        public double BearingDegrees
        {
            get
            {
                return mBearingDegrees;
            }
        }

        public uint ViaPointCount
        {
            get
            {
                return mViaPointCount;
            }
        }

        public gdb.Color_t Color
        {
            get
            {
                return mColor;
            }
        }

    }

    /// <summary>
    /// Tag maps Key to a track through bc.TrackTag_t.Track; the other members only return stored
    /// counts, lengths and speeds.
    /// </summary>
    class TrackKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private uint mPointCount;
        private clr.vt mStartTime = new clr.vt();
        private clr.vu mElapsedTime = new clr.vu();
        private double mLength;
        private double mArea;
        private double mAvgSpeed;
        private gdb.Color_t mColor;

        public override object Tag
        {
            get
            {
                return bc.TrackTag_t.Track(Key);
            }
        }

        public uint PointCount
        {
            get
            {
                return mPointCount;
            }
        }

        public double Length
        {
            get
            {
                return mLength;
            }
        }

        public double Area
        {
            get
            {
                return mArea;
            }
        }

        public double AvgSpeed
        {
            get
            {
                return mAvgSpeed;
            }
        }

        public gdb.Color_t Color
        {
            get
            {
                return mColor;
            }
        }

    }

    /// <summary>
    /// Resolves to an overlay through bc.KmlOverlayTag_t, and keeps its resolution and file size as
    /// 64-bit values, while draw order and image count stay 32-bit.
    /// </summary>
    class KovlKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private int mDrawOrder;
        private int mImageCount;
        private long mHighestResolution;
        private long mMaxFileSize;

        public override object Tag
        {
            get
            {
                return bc.KmlOverlayTag_t.Overlay(Key);
            }
        }

        public int DrawOrder
        {
            get
            {
                return mDrawOrder;
            }
        }

        public int ImageCount
        {
            get
            {
                return mImageCount;
            }
        }

        public long HighestResolution
        {
            get
            {
                return mHighestResolution;
            }
        }

        public long MaxFileSize
        {
            get
            {
                return mMaxFileSize;
            }
        }
    }
    
    /// <summary>
    /// Resolves through bc.JnxOverlayTag_t, and is the only key in this group that overrides
    /// Equals.
    /// </summary>
    class JovlKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mDownloadStatusString;
        private string mProviderName;
        private int mDrawOrder;
        private double mArea;
        private clr.vt mTime;

        public override object Tag
        {
            get
            {
                return bc.JnxOverlayTag_t.Overlay(Key);
            }
        }

        /// <summary>
        /// Two JovlKey_t values are equal when the inherited CompareTo returns zero. Any other
        /// object, including null, is handed to the base Equals instead.
        /// </summary>
        public override bool Equals(object aOther)
        {
            JovlKey_t Other = null;

            Other = (aOther as JovlKey_t);
            if (Other == null)
            {
                return base.Equals(aOther);
            }
            return CompareTo(Other) == 0;
        }

        public string DownloadStatusString
        {
            get
            {
                return mDownloadStatusString;
            }
        }

        public string ProviderName
        {
            get
            {
                return mProviderName;
            }
        }

        public int DrawOrder
        {
            get
            {
                return mDrawOrder;
            }
        }

        public double Area
        {
            get
            {
                return mArea;
            }
        }
    }
    
}
