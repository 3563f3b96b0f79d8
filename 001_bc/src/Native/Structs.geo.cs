// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace geo
{
	[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass] // int at 16, Module1.cs:1072
	internal partial struct Box_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Circle_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GridNameNotFound_t { }
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // double at 24, LoranTDDialog_t.cs:233
	internal partial struct LoranTD_t { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // Standard.NativePositionVector at 4, FeatureDivideTool_t.cs:88
	internal partial struct Polyline_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // geo.Semicircle_t at 4, module1.4.cs:575
	internal partial struct Position_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Region_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Semicircle_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserDatum_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Vector_t { }
}
