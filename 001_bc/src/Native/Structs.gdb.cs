// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace gdb
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ActiveData_t { }
	/// <summary>
	/// Named colour of a user data item as the database stores it (an int, Module1.OverlaySorting.cs:833). Zero stands
	/// for no colour (the colour combo box reports it when nothing is selected); magenta is drawn transparent.
	/// </summary>
	internal enum Color_t
	{
		kColor_Magenta = 1
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ContactInfo_t { }
	[StructLayout(LayoutKind.Explicit, Size = 232), NativeCppClass] // int at 228, DataDevice_t_pieces.cs:216
	internal partial struct Database_t
	{
		// The code reads the node counts of the two overlay tables at 188 and 228 (OverlayManager_t.cs, DataDevice_t_pieces.cs).
		[FieldOffset(128)] public Table_t Wpts;
		[FieldOffset(144)] public Table_t Trks;
		[FieldOffset(160)] public Table_t Rtes;
		[FieldOffset(176)] public Table_t Kovls;
		[FieldOffset(216)] public Table_t Jovls;
		[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
		internal struct Table_t { [FieldOffset(0)] public Contents_t Table; }
		[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass]
		internal struct Contents_t { [FieldOffset(12)] public uint mNodeCount; public bool Empty { get { return mNodeCount == 0; } } }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DirectionImages_t { }
	public enum JnxDownloadState_t { JnxDownloadStateNone } // the code shows no values
	// DisplayModeTag_t.IncludesSymbol takes raw 0, 1, 2 and 5 for modes with the symbol, IncludesImage 3 and 4 (the two photo
	// modes). The waypoint, geocache and annotation boxes hold the three symbol modes, and the checks that guard them
	// (Module1.IsSupportedDisplayMode: Default, Topographic, Marine; IsSupportedDisplayMode2/Tag: the DisplayMode_k names)
	// accept only other names: those are aliases of the same three values, and the two left over take 5, the other symbol mode.
	internal enum DisplayMode_t { SymbolOnly, SymbolAndName, SymbolAndDescription, DM_PHOTO_WAYPOINT, DM_PHOTO_WAYPOINT_ALWAYS, Default = SymbolAndName, Topographic = SymbolOnly, Marine = SymbolAndDescription, DisplayMode_kAlert = SymbolOnly, DisplayMode_kExclude = SymbolAndName, DisplayMode_kHighlight = SymbolAndDescription, DisplayMode_kPauseAutomaticRouteDraw = 5, DisplayMode_kShowChildren = 5 }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // holds nested types only
	internal partial struct GeocacheData_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct Log_t { }
		[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // Standard.NativeString at 24, GeoCacheLog_t.cs:39
		internal partial struct Person_t { }
		[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // Standard.NativeString at 24, GeoCacheLog_t.cs:50
		internal partial struct Text_t { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // holds a nested enum only
	internal partial struct GeocacheVisit_t
	{
		internal enum VisitType_t { Unattempted, Found } // the code shows no values: each name its own, in order
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ImageBroadcaster_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct JnxDeviceUnlock_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct JnxOverlayDataId_t { }
	[StructLayout(LayoutKind.Explicit, Size = 224), NativeCppClass] // int at 220, Module1.ObserverEvents.cs:336
	public partial struct JnxOverlayData_t
	{
		[FieldOffset(0)] public int type;
		[FieldOffset(204)] public JnxDownloadState_t mDownloadState;
		[FieldOffset(208)] public int mTileCount;
		[FieldOffset(212)] public int mCompletedTileCount;
		[FieldOffset(216)] public int mFailedTileCount;
		internal enum Type_t { Predefined_Google, Predefined_Google_MapsMe, Predefined_Google_MapsWithIdsFromOtherDevices } // the code shows no values: each name its own, in order
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct JnxProviderLayer_t { }
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal partial struct JnxTileId_t
	{
		[FieldOffset(16)] public uint _Mysize;
		[FieldOffset(20)] public uint _Myres;
	}
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // int at 20, Module1.DeviceTransfer.cs:737
	public partial struct KmlGroundOverlayId_t
	{
		[FieldOffset(16)] public uint _Mysize;
		[FieldOffset(20)] public uint _Myres;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlGroundOverlay_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct DegreesBox_t { }
		internal enum DownloadState_t { eNeitherPending, Checking, Downloading, Paused } // the code shows no values: each name its own, in order
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct Icon_t { }
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct LookAtType_t { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlOverlayDataId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlOverlayData_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LineIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Links_t { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.ks at 16, Module1.DeviceCapabilities.cs:675
	internal partial struct MapIds_t { }
	[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // Standard.NativeString at 24, Module1.ActivityProfiles.cs:900
	internal partial struct Name_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Observer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteLine_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RoutePointIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 136), NativeCppClass] // @new(136)
	internal partial struct RoutePreferences_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RoutePreferencesIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] // int at 36, Pointers.cs:108
	internal partial struct RouteTrail_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteWaypoint_t { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // uint at 4, Module1.DeviceCapabilities.cs:538
	public partial struct Route_t
	{
		// The point count lies at +4 (Module1.DeviceCapabilities.cs:538).
		[FieldOffset(4)] public Points_t Waypoints;
		[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
		public struct Points_t { [FieldOffset(0)] public uint Size; }
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:1109
		internal partial struct via_iterator { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SelectionIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 92), NativeCppClass] // boost.multi_index.TrackIndex at 76, Module1.SelectionEvents.cs:62
	internal partial struct Selection_t { }
	internal enum Symbol_t { invalid, FINDTYPE, NOTFINDTYPE } // an int (Module1.cs:33); the code shows no values: each name its own, in order
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Thumbnail_t { }
	[StructLayout(LayoutKind.Explicit, Size = 234), NativeCppClass] // byte at 233, Module1.Adventures.cs:608
	public partial struct Track_t
	{
		// The point count lies at +200 (TrackPointsListCache_t.cs:123).
		[FieldOffset(200)] public Points_t Waypoints;
		[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
		public struct Points_t { [FieldOffset(0)] public uint Size; }
		[FieldOffset(136)] public double Duration;
		[FieldOffset(144)] public bool DurationSet;
		[FieldOffset(232)] public byte ProfileElevationPositionValid;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackFilter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Trackpoint_t { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct WaypointImages_t
	{
		// The one shared set of waypoint images, made on first use in memory that @new hands out.
		private static WaypointImages_t* sInstance;
		public static ImageBroadcaster_t* Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = (WaypointImages_t*)Module1.@new((uint)sizeof(WaypointImages_t));
					*sInstance = default(WaypointImages_t);
				}
				return (ImageBroadcaster_t*)sInstance;
			}
		}
		// The images stand in symbol order: image index i shows symbol i.
		public Symbol_t Symbol(int aIndex) { return (Symbol_t)aIndex; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointType_t { }
	[StructLayout(LayoutKind.Explicit, Size = 484), NativeCppClass] // int at 476, Module1.Adventures.cs:964
	public partial struct Waypoint_t
	{
		[FieldOffset(480)] public Gsak_t mGsak;
		public Gsak_t getGsak() { return mGsak; }
		[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
		public struct Gsak_t { [FieldOffset(0)] public int wizard_solved_stages; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.PrintPage.cs:888
	internal partial struct rte_iterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.PrintPage.cs:879
	internal partial struct trk_iterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:247
	internal partial struct ud { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wpt_iterator { }
	// The rest of the waypoint id (gdb/WaypointId_t.cs): its kind at 0, two strings at 4 and 28, its
	// type at 52 and the last int at 56, as Release.Members.cs copies them.
	public partial struct WaypointId_t
	{
		// The gaia id string the ids are matched on (Module1.ObserverEvents.cs:22, PageManager_t.cs:708).
		[FieldOffset(28)] internal global::Standard.NativeString mGaiaId;
		// The waypoint's type: 0 or 14 and above are listed, 1 to 13 are user waypoints (Module1.ControlDrawing.cs:515).
		[FieldOffset(52)] internal int Type;
		[FieldOffset(52)] internal int sourceType;
		// The same int read as the id's source (TripPlannerDayList_t.cs:511): the offset of the
		// source type FolderDataListCache_t reads.
		[FieldOffset(52)] internal bc_t.broadcam_source Source;
		// The symbol the id keeps beside its type, the id's last field.
		[FieldOffset(56)] internal int mSymbolId;

		internal int getType()
		{
			return Type;
		}

		internal int Symbol_Id()
		{
			return mSymbolId;
		}
	}
}
