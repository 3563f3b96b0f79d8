// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Database
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Database_t { }
	internal enum DisplayMode_t {  }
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
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct JnxOverlayDataId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct JnxOverlayData_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlGroundOverlayId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlGroundOverlay_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlOverlayDataId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlOverlayData_t { }
	[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] // Standard.NativeString at 28, PageManager_t.cs:692
	public partial struct RouteId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RoutePreferencesIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct Route_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Thumbnail_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackFilter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] // Standard.NativeString at 28, PageManager_t.cs:700
	public partial struct TrackId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 204), NativeCppClass] // int at 200, BaseCamp.2.cs:717
	public partial struct Track_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Trackpoint_t { }
	[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] // Standard.NativeString at 28, PageManager_t.cs:711
	public partial struct WaypointId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct Waypoint_t { }
}
