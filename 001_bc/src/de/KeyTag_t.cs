/*
 * Row keys for the folder data list, one class each for waypoints, geocaches, routes, tracks and
 * two overlay kinds. Each constructor takes the key string from byte 28 of the native id, sets
 * mType, and copies every value the columns show into fields, so rows are built from that
 * snapshot. The live item is fetched again by key only through Tag. CreateListViewItem passes the
 * key, the columns, an image sub-item and ColumnText to FolderDataListCache_t.CreateRow.
 * ColumnText formats one column and returns blank for columns the key lacks. ColumnValue gives the
 * raw number behind numeric columns and null otherwise.
 */
#region

using System.Runtime.InteropServices;
using bc;
using clr;
using gdb;

#endregion

namespace bp;

/// <summary>
/// mPosition, mDisplayMode and both time strings stay null when no tag is found, so those columns
/// then return null rather than empty; mDescription and mCategories start empty.
/// </summary>
internal class WaypointKey_t : FolderDataListCache_t.KeyTag_t
{
	private string mDescription;

	private string mPosition;

	private double mElevation;

	private double mDepth;

	private double mProximity;

	private double mTemperature;

	private string mDisplayMode;

	private string mModifiedTime;

	private string mCreationTime;

	private string mCategories;

	/// <summary>
	/// Snapshot of the waypoint's listed values, taken from its shared tag when the row is made;
	/// a geotagged photo keys as one, any other waypoint as a plain waypoint.
	/// </summary>
	public unsafe WaypointKey_t(WaypointId_t* aId)
	{
		// Tag later finds the waypoint again by this key string.
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eWaypoint;
		mDescription = mCategories = string.Empty;
		WaypointTag_t tag = WaypointTag_t.Waypoint(aId);
		// Without a tag the key stays eWaypoint and the four measures stay 0, which ColumnValue
		// reports as 0 rather than null.
		if (tag == null)
			return;
		if (tag.IsGeotaggedPhoto)
			mType = FolderDataListCache_t.KeyType_t.eGeotaggedPhoto;
		mDescription = tag.Description ?? string.Empty;
		// Categories are joined with a comma and a space, so Food and Park give "Food, Park", and
		// no categories give an empty string.
		mCategories = string.Join(", ", tag.UserCategories);
		// The position is formatted once with the geo settings of this moment, so a later settings
		// change shows only in keys built afterwards.
		mPosition = tag.Position == null ? string.Empty : Module1.FormatPositionWithGeoSettings(tag.Position);
		mElevation = tag.Altitude;
		mDepth = tag.Depth;
		mProximity = tag.Proximity;
		mTemperature = tag.Temperature;
		mDisplayMode = tag.DisplayMode == null ? string.Empty : tag.DisplayMode.ToString();
		mModifiedTime = tag.DateModified;
		mCreationTime = tag.DateCreated;
	}

	public override object Tag
	{
		// Each read looks the waypoint up again by key instead of holding a reference.
		get { return WaypointTag_t.Waypoint(mKey); }
	}

	public string Description
	{
		get { return mDescription; }
	}

	public string Categories
	{
		get { return mCategories; }
	}

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem((WaypointTag_t)Tag), ColumnText);
	}

	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDataType: return Module1.GetResourceManager().GetString("Waypoint");
			case DataColumnType_t.eNotes: return mDescription;
			case DataColumnType_t.ePosition: return mPosition;
			case DataColumnType_t.eElevation: return Measure(mElevation, Module1.FormatElevation);
			case DataColumnType_t.eDepth: return Measure(mDepth, Module1.FormatDepth);
			case DataColumnType_t.eProximity: return Measure(mProximity, Module1.FormatDistance);
			case DataColumnType_t.eTemperature: return Measure(mTemperature, Module1.FormatTemperature);
			case DataColumnType_t.eDisplayMode: return mDisplayMode;
			case DataColumnType_t.eDateModified: return mModifiedTime;
			case DataColumnType_t.eDateCreated: return mCreationTime;
			case DataColumnType_t.eCategories: return mCategories;
			// Columns that do not belong to waypoints show blank.
			default: return string.Empty;
		}
	}

	/// <summary>
	/// Only the four measured columns have numbers; text columns such as notes or dates give null.
	/// </summary>
	public override double? ColumnValue(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eElevation: return mElevation;
			case DataColumnType_t.eDepth: return mDepth;
			case DataColumnType_t.eProximity: return mProximity;
			case DataColumnType_t.eTemperature: return mTemperature;
			default: return null;
		}
	}

	public override void RemovedFromCache()
	{
	}
}
internal class GeoCacheKey_t : FolderDataListCache_t.KeyTag_t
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
	/// The geocache's name when it is non-empty; otherwise the key string set by the constructor.
	/// </summary>
	public override string DisplayName
	{
		get { return mDisplayName; }
	}

	/// <summary>
	/// Snapshot of the geocache's listed values, taken from its waypoint's geocache when the row
	/// is made.
	/// </summary>
	public unsafe GeoCacheKey_t(WaypointId_t* aId)
	{
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eGeoCache;
		mDisplayName = mKey;
		mCacheType = mLocation = mPlacedBy = mCacheName = mFoundStatus = string.Empty;
		WaypointTag_t waypoint = WaypointTag_t.Waypoint(aId);
		// A missing waypoint and a waypoint without a geocache both reach the early return,
		// leaving the display name as the key and the other strings empty.
		GeoCacheTag_t tag = waypoint == null ? null : waypoint.GeoCache;
		if (tag == null)
			return;
		if (!string.IsNullOrEmpty(tag.Name))
			mDisplayName = tag.Name;
		mCacheType = tag.Type ?? string.Empty;
		mLocation = tag.Location ?? string.Empty;
		mPlacedBy = tag.PlacedBy ?? string.Empty;
		// mCacheName holds the geocache's code, which ColumnText returns for eCode.
		mCacheName = tag.Code ?? string.Empty;
		mFoundStatus = tag.FoundStatus ?? string.Empty;
		mDifficulty = tag.Difficulty;
		mTerrain = tag.Terrain;
		mAwesomeness = tag.Awesomeness;
		mSize = tag.Size;
	}

	public override object Tag
	{
		get { return WaypointTag_t.Waypoint(mKey).GeoCache; }
	}

	public string CacheType
	{
		get { return mCacheType; }
	}

	public int ContainerIndex
	{
		get { return mContainerIndex; }
	}

	public virtual string Location
	{
		get { return mLocation; }
	}

	public virtual string PlacedBy
	{
		get { return mPlacedBy; }
	}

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

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		// Every geocache row uses the same geocache image.
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem(FolderDataListImageList_t.ImageTypes_t.eGeocache), ColumnText);
	}

	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDataType: return Module1.GetResourceManager().GetString("Geocache");
			case DataColumnType_t.eType: return mCacheType;
			case DataColumnType_t.eLocation: return mLocation;
			case DataColumnType_t.ePlacedBy: return mPlacedBy;
			case DataColumnType_t.eCode: return mCacheName;
			case DataColumnType_t.eFoundStatus: return mFoundStatus;
			// "0.#" keeps at most one decimal and drops a zero one, so 3 shows as "3" and 3.5 as
			// "3.5"; the decimal separator follows the current culture.
			case DataColumnType_t.eDifficulty: return mDifficulty.ToString("0.#");
			case DataColumnType_t.eTerrain: return mTerrain.ToString("0.#");
			case DataColumnType_t.eAwesomeness: return mAwesomeness.ToString("0.#");
			default: return string.Empty;
		}
	}

	public override void RemovedFromCache()
	{
	}
}
internal class RouteKey_t : FolderDataListCache_t.KeyTag_t
{
	private string mDescription;

	private string mProfileName;

	private double mLength;

	private System.TimeSpan mTime;

	private double mBearingDegrees;

	private uint mViaPointCount;

	private Color_t mColor;

	/// <summary>
	/// Snapshot of the route's listed values, taken from its shared tag when the row is made.
	/// </summary>
	public unsafe RouteKey_t(RouteId_t* aId, Route_t* aRoute, Database_t* aDatabase)
	{
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eRoute;
		mDescription = mProfileName = string.Empty;
		// The course is read from the id before the tag lookup, so it is set even when no tag is
		// found.
		mBearingDegrees = Module1.RouteCourse(aId);
		RouteTag_t tag = RouteTag_t.Route(aId);
		if (tag == null)
			return;
		mDescription = tag.Notes ?? string.Empty;
		mProfileName = tag.ProfileName ?? string.Empty;
		mLength = tag.Length;
		mTime = tag.Time;
		// The via count is stored as a uint; ColumnValue widens it to double.
		mViaPointCount = (uint)tag.ViaCount;
		mColor = tag.Color;
	}

	public override object Tag
	{
		get { return RouteTag_t.Route(mKey); }
	}

	public string ProfileName
	{
		get { return mProfileName; }
	}

	public string Description
	{
		get { return mDescription; }
	}

	public double Length
	{
		get { return mLength; }
	}

	public double BearingDegrees
	{
		get { return mBearingDegrees; }
	}

	public uint ViaPointCount
	{
		get { return mViaPointCount; }
	}

	public Color_t Color
	{
		get { return mColor; }
	}

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		// The image is picked from the route object that Tag fetches, not from a fixed image type.
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem((RouteIntf_t)Tag), ColumnText);
	}

	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDataType: return Module1.GetResourceManager().GetString("Route");
			case DataColumnType_t.eNotes: return mDescription;
			case DataColumnType_t.eActivityProfileType: return mProfileName;
			case DataColumnType_t.eViaPoints: return mViaPointCount.ToString();
			case DataColumnType_t.eLength: return Module1.FormatDistance(mLength);
			// Route time is formatted by GetLayoverTimeString, the same call used for track
			// elapsed time.
			case DataColumnType_t.eTime: return Module1.GetLayoverTimeString(mTime);
			case DataColumnType_t.eCourse: return Module1.FormatCourse(mBearingDegrees);
			case DataColumnType_t.eColor: return ColorName(mColor);
			default: return string.Empty;
		}
	}

	public override double? ColumnValue(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eViaPoints: return mViaPointCount;
			case DataColumnType_t.eLength: return mLength;
			// Time is given in seconds, so 1 h 30 min gives 5400.
			case DataColumnType_t.eTime: return mTime.TotalSeconds;
			// A NaN bearing becomes null rather than a NaN number.
			case DataColumnType_t.eCourse: return double.IsNaN(mBearingDegrees) ? null : mBearingDegrees;
			default: return null;
		}
	}

	public override void RemovedFromCache()
	{
	}
}
internal class TrackKey_t : FolderDataListCache_t.KeyTag_t
{
	private string mDescription;

	private uint mPointCount;

	/// <summary>
	/// Starts empty so that a key without a tag shows a blank start time, not null.
	/// </summary>
	private string mStartTime = string.Empty;

	private System.TimeSpan mElapsedTime;

	private double mLength;

	private double mArea;

	private double mAvgSpeed;

	private Color_t mColor;

	/// <summary>
	/// Snapshot of the track's listed values, taken from its shared tag when the row is made.
	/// </summary>
	public unsafe TrackKey_t(TrackId_t* aId, Track_t* aTrack)
	{
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eTrack;
		mDescription = string.Empty;
		TrackTag_t tag = TrackTag_t.Track(aId);
		if (tag == null)
			return;
		mDescription = tag.Notes ?? string.Empty;
		mPointCount = (uint)tag.Points;
		mLength = tag.Length;
		mElapsedTime = tag.ElapsedTime;
		// The start time comes from trackpoint 0 of the native track rather than from the tag, and
		// it is read only when a tag exists.
		mStartTime = Module1.GetTimeText(Module1.GetTrackpoint(aTrack, 0));
		mArea = tag.Area;
		mAvgSpeed = tag.AvgSpeed;
		mColor = tag.Color;
	}

	public override object Tag
	{
		get { return TrackTag_t.Track(mKey); }
	}

	public uint PointCount
	{
		get { return mPointCount; }
	}

	public string Description
	{
		get { return mDescription; }
	}

	public double Length
	{
		get { return mLength; }
	}

	public double Area
	{
		get { return mArea; }
	}

	public double AvgSpeed
	{
		get { return mAvgSpeed; }
	}

	public Color_t Color
	{
		get { return mColor; }
	}

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem(FolderDataListImageList_t.ImageTypes_t.eTrack), ColumnText);
	}

	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDataType: return Module1.GetResourceManager().GetString("Track");
			case DataColumnType_t.eNotes: return mDescription;
			case DataColumnType_t.ePoints: return mPointCount.ToString();
			case DataColumnType_t.eStartTime: return mStartTime;
			case DataColumnType_t.eElapsedTime: return Module1.GetLayoverTimeString(mElapsedTime);
			case DataColumnType_t.eLength: return Module1.FormatDistance(mLength);
			case DataColumnType_t.eArea: return Module1.FormatArea(mArea);
			case DataColumnType_t.eAvgSpeed: return Module1.FormatSpeed(mAvgSpeed);
			case DataColumnType_t.eColor: return ColorName(mColor);
			default: return string.Empty;
		}
	}

	/// <summary>
	/// Start time, notes and colour have no numbers; elapsed time is given in seconds.
	/// </summary>
	public override double? ColumnValue(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.ePoints: return mPointCount;
			case DataColumnType_t.eElapsedTime: return mElapsedTime.TotalSeconds;
			case DataColumnType_t.eLength: return mLength;
			case DataColumnType_t.eArea: return mArea;
			case DataColumnType_t.eAvgSpeed: return mAvgSpeed;
			default: return null;
		}
	}

	public override void RemovedFromCache()
	{
	}
}
internal class KovlKey_t : FolderDataListCache_t.KeyTag_t
{
	private int mDrawOrder;

	private int mImageCount;

	private long mHighestResolution;

	private long mMaxFileSize;

	/// <summary>
	/// Snapshot of the overlay's listed values, taken from its shared tag when the row is made.
	/// </summary>
	public unsafe KovlKey_t(KmlOverlayDataId_t* aId, KmlOverlayData_t* aKovl)
	{
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eKmlOverlay;
		// Without a tag all four values stay 0, so draw order and image count show "0".
		KmlOverlayTag_t tag = KmlOverlayTag_t.Overlay(aId);
		if (tag == null)
			return;
		mDrawOrder = tag.DrawOrder;
		mImageCount = tag.ImageCount;
		mHighestResolution = tag.HighestResolution;
		mMaxFileSize = tag.MaxFileSize;
	}

	public override object Tag
	{
		get { return KmlOverlayTag_t.Overlay(mKey); }
	}

	public int DrawOrder
	{
		get { return mDrawOrder; }
	}

	public int ImageCount
	{
		get { return mImageCount; }
	}

	public long HighestResolution
	{
		get { return mHighestResolution; }
	}

	public long MaxFileSize
	{
		get { return mMaxFileSize; }
	}

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem(FolderDataListImageList_t.ImageTypes_t.eKml), ColumnText);
	}

	/// <summary>
	/// Only draw order and image count have column text; resolution and file size are reachable
	/// only through the properties, and even eDataType is blank here.
	/// </summary>
	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDrawOrder: return mDrawOrder.ToString();
			case DataColumnType_t.eImageCount: return mImageCount.ToString();
			default: return string.Empty;
		}
	}

	public override void RemovedFromCache()
	{
	}
}
internal class JovlKey_t : FolderDataListCache_t.KeyTag_t
{
	private string mDownloadStatusString;

	private string mProviderName;

	private int mDrawOrder;

	private double mArea;

	private aae mTime;

	private ProgressSubItem_t mProgressItem;

	/// <summary>
	/// Snapshot of the overlay's listed values, read from the native overlay when the row is made.
	/// </summary>
	public unsafe JovlKey_t(JnxOverlayDataId_t* aId, JnxOverlayData_t* aJovl)
	{
		// Unlike the other keys, the values come straight from the native overlay through Module1
		// getters, with no tag lookup.
		mKey = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		mType = FolderDataListCache_t.KeyType_t.eJnxOverlay;
		// CompareTo compares both strings, so neither stays null.
		mDownloadStatusString = Module1.GetJnxOverlayDownloadStatusString(aJovl) ?? string.Empty;
		mProviderName = Module1.GetJnxOverlayProviderName(aJovl) ?? string.Empty;
		mDrawOrder = Module1.GetJnxOverlayDrawOrder(aJovl);
		mArea = Module1.GetJnxOverlayArea(aJovl);
	}

	public override object Tag
	{
		get { return JnxOverlayTag_t.Overlay(mKey); }
	}

	public string DownloadStatusString
	{
		get { return mDownloadStatusString; }
	}

	public string ProviderName
	{
		get { return mProviderName; }
	}

	public int DrawOrder
	{
		get { return mDrawOrder; }
	}

	public double Area
	{
		get { return mArea; }
	}

	public override System.Windows.Forms.ListViewItem CreateListViewItem(System.Windows.Forms.ColumnHeader[] aColumns, FolderDataListImageList_t aFolderDataListImageList)
	{
		return FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem(FolderDataListImageList_t.ImageTypes_t.eJnx), ColumnText);
	}

	public override string ColumnText(DataColumnType_t aColumn)
	{
		switch (aColumn)
		{
			case DataColumnType_t.eDownloadStatus: return mDownloadStatusString;
			case DataColumnType_t.eProvider: return mProviderName;
			case DataColumnType_t.eDrawOrder: return mDrawOrder.ToString();
			default: return string.Empty;
		}
	}

	public override void RemovedFromCache()
	{
		// Copies the field, unregisters it once and clears it, so a second removal does nothing.
		ProgressSubItem_t progressSubItem_t = mProgressItem;
		if (progressSubItem_t != null)
		{
			progressSubItem_t.Unregister();
			mProgressItem = null;
		}
	}

	/// <summary>
	/// Orders by the base comparison first. Only a tie with another JovlKey_t goes on to provider
	/// name, then area, then draw order, then download status, each ascending.
	/// </summary>
	public override int CompareTo(FolderDataListCache_t.KeyTag_t aOther)
	{
		int num = 0;
		JovlKey_t jovlKey_t = aOther as JovlKey_t;
		num = base.CompareTo(aOther);
		if (jovlKey_t != null && num == 0)
		{
			string mProviderName = jovlKey_t.mProviderName;
			// Provider names are compared with string.CompareTo, which is culture-sensitive.
			num = this.mProviderName.CompareTo(mProviderName);
			if (num == 0)
			{
				double mArea = jovlKey_t.mArea;
				// Area 5 against 8 gives -1 and 8 against 5 gives 1; if either area is NaN, both
				// tests fail and draw order decides.
				if (this.mArea < mArea)
				{
					num = -1;
				}
				else
				{
					if (!(mArea < this.mArea))
					{
						int mDrawOrder = jovlKey_t.mDrawOrder;
						if (this.mDrawOrder < mDrawOrder)
						{
							num = -1;
						}
						else
						{
							if (mDrawOrder >= this.mDrawOrder)
							{
								string mDownloadStatusString = jovlKey_t.mDownloadStatusString;
								// With everything else equal, the download status text breaks the
								// tie.
								num = this.mDownloadStatusString.CompareTo(mDownloadStatusString);
								return num;
							}

							num = 1;
						}

						return num;
					}

					num = 1;
				}

				return num;
			}

			return num;
		}

		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool Equals(object aOther)
	{
		// Any other type is left to base.Equals. Two JovlKey_t are equal exactly when CompareTo
		// returns 0, so the base order, provider, area, draw order and status must all tie.
		if (!(aOther is JovlKey_t jovlKey_t))
		{
			return base.Equals(aOther);
		}

		return CompareTo(jovlKey_t) == 0;
	}
}
