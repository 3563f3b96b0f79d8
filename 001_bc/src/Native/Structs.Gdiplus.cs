// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gdiplus
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Bitmap { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:60
	internal partial struct Brush { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Color { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:84
	internal partial struct Font { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:91
	internal partial struct FontFamily { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpFontFamily { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpImage { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:27
	internal partial struct Graphics { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:16
	internal partial struct GraphicsPath { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:19
	internal partial struct Image { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:27
	internal partial struct Matrix { }
	internal enum MatrixOrder {  }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:74
	internal partial struct Pen { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // float at 4, Module1.FindManager.cs:613
	internal partial struct PointF { }
	[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass] // float at 12, Module1.FindManager.cs:615
	internal partial struct RectF
	{
		[FieldOffset(0)] public float X;
		[FieldOffset(4)] public float Y;
		[FieldOffset(8)] public float Width;
		[FieldOffset(12)] public float Height;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // float at 4, Module1.FindManager.cs:615
	internal partial struct SizeF { }
	internal enum Status { Ok = 0 }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:71
	internal partial struct StringFormat { }
	// GDI+'s drawing settings, with the values its flat API takes (Module1.GroundOverlays.cs ApplyHighQualityGraphics).
	internal enum SmoothingMode { SmoothingModeAntiAlias = 4 }
	internal enum TextRenderingHint { TextRenderingHintAntiAlias = 4 }
	internal enum CompositingQuality { CompositingQualityHighQuality = 2 }
	internal enum InterpolationMode { InterpolationModeHighQuality = 2 }
	internal enum Unit { UnitPoint = 3 }
}
