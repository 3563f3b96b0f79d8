// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace gdi
{
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // uint at 0, Module1.PrintPage.cs:724
	internal partial struct Color_t
	{
		[FieldOffset(0)] public int Value;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DibSection_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DynamicImageListItem_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GdiPlusRenderer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GraphicsPath_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ImageList_t { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // float at 12, Module1.MapDisplay.cs:259
	internal partial struct Rect_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Region_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RenderIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SmartClip_t { }
	// The fields of gdi/Point_t.cs and gdi/Size_t.cs: two floats at 0 and 4 (Point_t.CopyFrom,
	// Module1.PrintPage.cs:639 ComputePointDistance, Module1.MapDisplay.cs:247 ClearSize).
	internal partial struct Point_t
	{
		public float X;
		public float Y;
	}
	internal partial struct Size_t
	{
		public float Width;
		public float Height;
	}
}
