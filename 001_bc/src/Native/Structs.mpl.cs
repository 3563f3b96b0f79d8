// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mpl
{
	[StructLayout(LayoutKind.Sequential, Size = 156), NativeCppClass] // stride 156, Module1.FindManager.cs:1016
	internal partial struct Area_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Filter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // stride 32, Module1.FindManager.cs:1072
	internal partial struct ItemLabel_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // the sort's name comparer, handed by value
		internal partial struct CompareLabelName_t { }
	}
	internal enum Items_t { kAllCategories } // the code shows no values: each name its own, in order
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapFactory_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Map_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // float at 4, Point_t.cs:14
	internal partial struct Point_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SearchParameters_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TextEntity_t
	{
		internal enum Type_t { eLeft, eRight, eCenter, eJustified, eFixedWidth } // the code shows no values: each name its own, in order
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // holds nested types only
	internal partial struct VerticalProfile_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct ElevationPoint_t { }
	}
}
