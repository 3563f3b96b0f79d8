// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace plt
{
	[StructLayout(LayoutKind.Sequential, Size = 42), NativeCppClass] // byte at 41, Module1.GroundOverlays.cs:624
	internal partial struct AreaPlotParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 82), NativeCppClass] // sbyte at 81, Module1.Plot.cs:479
	internal partial struct AxisScale { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AxisScaleWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // double at 8, Module1.Plot.cs:139
	internal partial struct ConverterBaseType_t { }
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal partial struct ConverterDataType_t
	{
		[FieldOffset(8)] public double Y;
		[FieldOffset(16)] public int DataType;
	}
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal partial struct ConverterSymbolType_t
	{
		[FieldOffset(8)] public double Y;
		[FieldOffset(16)] public int SymbolType;
	}
	internal enum ConverterType_t {  } // an int the code casts to it (Module1.Plot.cs:365); it names no values
	[StructLayout(LayoutKind.Sequential, Size = 68), NativeCppClass] // uint at 64, Module1.Plot.cs:166
	internal partial struct DataUnitConverter { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ElevationProfileSelectorParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GraphParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // App.Core.OwnedBuffer at 4, Module1.PrintPage.cs:1047
	internal partial struct GridBackgroundParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LinearScaleParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MultiAreaGraph_t { }
	[StructLayout(LayoutKind.Explicit, Size = 84), NativeCppClass] // fields: as the code names and uses them
	internal partial struct PlotBase
	{
		[FieldOffset(80)] public int SelectedSeriesType;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotBox { }
	[StructLayout(LayoutKind.Sequential, Size = 172), NativeCppClass] // int at 168, Module1.PrintPage.cs:653
	internal partial struct PlotBufferSet { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:249
	internal partial struct PlotCore { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotCursor { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotElement { }
	[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass] // gdi.Rect_t at 88, Module1.Plot.cs:230
	internal partial struct PlotFrame { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotItem { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotOverlay { }
	[StructLayout(LayoutKind.Sequential, Size = 69), NativeCppClass] // sbyte at 68, Module1.Plot.cs:300
	internal partial struct ScaleBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // App.Core.bzj at 4, Module1.GroundOverlays.cs:605
	internal partial struct SolidBackgroundParam_t { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:401
	internal partial struct SymbolConverterCore { }
	[StructLayout(LayoutKind.Sequential, Size = 68), NativeCppClass] // uint at 64, Module1.Plot.cs:175
	internal partial struct SymbolUnitConverter { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TickMark_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct VerticalAxisScale { }
}

namespace plt.PlotInfoHost
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotInfo_t { }
}

namespace plt.ScaleHost
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ScaleShim_t { }
}
