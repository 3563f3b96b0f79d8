// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace map
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AdventureModeViewController_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AnnotatedRubberBand_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Aspect_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DisplayCollection_t { }
	[StructLayout(LayoutKind.Sequential, Size = 49), NativeCppClass] // byte at 48, Module1.ActivityProfiles.cs:17
	internal partial struct DisplayFeature_t
	{
		internal enum DisplayFeatureType_t {  }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DisplayIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1353), NativeCppClass] // byte at 1352, Module1.Containers.cs:1072
	internal partial struct DisplaySettings_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Display_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GdbDisplayLayer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GeoScaleIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFilePropertiesDisplayProviderIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapCache_t { }
	internal enum Orientation_t {  }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] // App.Core.CreditBalance (8 bytes, its flag at +4 written) at 32, Module1.GroundOverlays.cs:514
	internal partial struct OverlayChangeInfo_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Point_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProjectorIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PropertiesDisplayProviderIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RegionShapeOverlay_t { }
	internal enum RenderPhase_t { PlotAxes } // the code shows no values: each name its own, in order
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ScaleIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SubselectionIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TileDescriptor_t { }
	internal enum TileType_t {  }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ToolDisplayLayer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TooltipIntf_t { }
}
