// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Core
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AnchorData { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:28
	internal partial struct AnchorHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:662
	internal partial struct BufferHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.PrintPage.cs:684
	internal partial struct BufferStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 2), NativeCppClass] // byte at 1, Module1.DeviceTransfer.cs:729
	internal partial struct BytePair { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ListDrawing.cs:692
	internal partial struct CmdHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CommunicationsError_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ConverterHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:157
	internal partial struct ConverterOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DegreesBoxHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:214
	internal partial struct DegreesBoxHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DegreesBoxPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // gdx.Device_t* at 0, DevicePointer.cpp.cs:122
	internal partial struct DeviceRef { }
	// What the engine finds under the mouse for a divide: whether a point was found, the point on
	// the feature, and the line drawn there (read by FeatureDivideTool_t).
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass]
	internal partial struct DivisionLineResult
	{
		[FieldOffset(0)] public byte mFound;
		[FieldOffset(4)] public geo.Position_t mPosition;
		[FieldOffset(12)] public geo.Polyline_t mLine;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:1006
	internal partial struct ElevationSelectorHolder { }
	// What the engine finds between two mouse positions for an erase: whether a segment was
	// found, its two ends on the feature and the segment (read by FeatureEraseTool_t).
	[StructLayout(LayoutKind.Explicit, Size = 32), NativeCppClass]
	internal partial struct EraseSegmentResult
	{
		[FieldOffset(0)] public byte mFound;
		[FieldOffset(4)] public geo.Position_t mStart;
		[FieldOffset(12)] public geo.Position_t mStop;
		[FieldOffset(20)] public geo.Polyline_t mSegment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // gdx.DorlerenDeviceFileIntf_t* at 0, DeviceFileHandle.cs:19
	internal partial struct FileIntfPointer { }
	[StructLayout(LayoutKind.Sequential, Size = 2), NativeCppClass] // byte at 1, Module1.OverlaySorting.cs:883
	internal partial struct FlaggedByte { }
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // byte at 8, Module1.OverlaySorting.cs:878
	internal partial struct FlaggedValue { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // GeoServiceContracts.FlightStatusSyncRequest_t* at 0, FlightStatusRequestHandle.cs:30
	internal partial struct FlightStatusRequest { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GfiSelectionRecord { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFileItem { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GraphParamHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GridBackgroundHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct HolderObject { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct IconHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:184
	internal partial struct IconPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:771
	internal partial struct LengthHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:997
	internal partial struct LinearScaleParamHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:782
	internal partial struct LinksHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LinksHolderWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LocalReference_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LookAtHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LookAtHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:154
	internal partial struct LookAtPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // bc.MoveLine_t* at 0, Module1.DeviceTransfer.cs:758
	internal partial struct MoveLineHolder { }
	// What the engine finds under the mouse for a move: whether a point was found, the point and
	// the line through its neighbours (read by FeatureMovePointTool_t).
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass]
	internal partial struct MoveLineResult
	{
		[FieldOffset(0)] public byte mFound;
		[FieldOffset(4)] public geo.Position_t mPosition;
		[FieldOffset(12)] public geo.Polyline_t mLine;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:450
	internal partial struct MultipartHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ControlDrawing.cs:444
	internal partial struct NativeBsp { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // the 4-byte Handle it copies, App/Core/Handle.cs:16
	internal partial struct NativeBuffer { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:335
	internal unsafe partial struct NativeCell
	{
		[FieldOffset(0)] public int* FSequence;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeGpiFileData { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // gdi.DynamicImageListItem_t* at 0, SharedImageHandle.cs:43
	internal partial struct NativeHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeTrailResult { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // Standard.NativeVector* at 0, DisplayFeatureSettingsPanel_t.cs:52
	internal partial struct NativeVectorPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NearestResult { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NonCopyable_t { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:832
	internal partial struct OptionalColor { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OptionalColorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:965
	internal partial struct OptionalDisplayMode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OptionalDisplayModeBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:950
	internal partial struct OptionalDouble { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OptionalDoubleBase { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // byte at 4, Module1.cs:942
	internal partial struct OptionalEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 2), NativeCppClass] // byte at 1, Module1.DeviceTransfer.cs:713
	internal partial struct OptionalFlag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OptionalInt { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:839
	internal partial struct OptionalLinks { }
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // byte at 8, Module1.ListDrawing.cs:593
	internal partial struct OptionalLong { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // byte at 4, Module1.cs:906
	internal partial struct OptionalNumber { }
	[StructLayout(LayoutKind.Sequential, Size = 25), NativeCppClass] // byte at 24, Module1.OverlaySorting.cs:981
	internal partial struct OptionalString { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:935
	internal partial struct OptionalSymbol { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OptionalSymbolBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:880
	internal partial struct OwnedArrayPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OwnedBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:874
	internal partial struct OwnedObjectPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PointCell { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:106
	internal partial struct RefCountedHandle { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // int at 4, Module1.ControlDrawing.cs:483
	internal partial struct RefCounter_t
	{
		[FieldOffset(4)] public int mRefCount;
		[FieldOffset(4)] public int refs;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RegionBase_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RenderContext { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:577
	internal partial struct RenderHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:759
	internal partial struct RouteHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteHandleBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:773
	internal partial struct SmartClipHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 3), NativeCppClass] // byte at 2, Module1.OverlaySorting.cs:908
	internal partial struct TagValue { }
	[StructLayout(LayoutKind.Sequential, Size = 208), NativeCppClass] // int at 204, Module1.ControlDrawing.cs:397
	internal partial struct TextEntityOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ThreadSafeRefCounter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // double at 0, Module1.FolderTree.cs:887
	internal partial struct TimeSpan_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Time_t { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:889
	internal partial struct TrackpointHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackpointHolderWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:752
	internal partial struct TripDataHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TripDataHolderWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UniqueDeviceId_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UnitIdHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:255
	internal partial struct UnlockHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ValueBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:153
	internal partial struct ValueBaseA { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:377
	internal partial struct ValueBaseB { }
	[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] // Standard.NativeString at 28, Module1.ObserverEvents.cs:761
	internal partial struct WaypointHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointHandleBase { }
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // sbyte at 8, Module1.Containers.cs:1177
	internal partial struct aah { }
	[StructLayout(LayoutKind.Explicit, Size = 9), NativeCppClass] // fields: as the code names and uses them
	internal partial struct aai
	{
		[FieldOffset(8)] public byte mbIsSet;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aaj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:190
	internal partial struct adj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct afz { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:31
	internal partial struct aga { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.DeviceCapabilities.cs:234
	internal partial struct ahc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aic { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aph { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ara { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:1254
	internal partial struct arz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aso { }
	[StructLayout(LayoutKind.Explicit, Size = 25), NativeCppClass] // fields: as the code names and uses them
	internal partial struct baj
	{
		[FieldOffset(24)] public byte mbIsSet;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:55
	internal partial struct bbs { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bbu { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:67
	internal partial struct bby { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bbz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bpf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct buf { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // map.RegionShapeOverlay_t* at 0, RegionShapeOverlayHandle.cs:39
	internal partial struct bzc { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:593
	internal partial struct bzi { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:599
	internal partial struct bzj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:639
	internal partial struct bzo { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.DeviceCapabilities.cs:699
	internal partial struct cdt { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cdv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cea { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ces { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cet { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.DeviceCapabilities.cs:729
	internal partial struct cpd { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.FolderTree.cs:502
	internal partial struct cub { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct kp { }
	[StructLayout(LayoutKind.Sequential, Size = 25), NativeCppClass] // byte at 24, Module1.Containers.cs:1021
	internal partial struct kq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct kv { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // byte at 4, Module1.Containers.cs:1006
	internal partial struct le { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct lr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:250
	internal partial struct lv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct lw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct lz { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // byte at 4, Module1.Containers.cs:1145
	internal partial struct qc { }
	[StructLayout(LayoutKind.Sequential, Size = 2), NativeCppClass] // sbyte at 1, Module1.Containers.cs:849
	internal partial struct qe { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // sbyte at 4, Module1.Containers.cs:1130
	internal partial struct qf { }
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // sbyte at 8, Module1.Containers.cs:55
	internal partial struct sg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct tk { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct yf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct yx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct yy { }
	// The set flag of App/Core/App.Core_FlaggedBlock.cs: the byte at 8 that ClearFlag clears and
	// FormatTimestamp tests (Module1.FolderTree.cs).
	internal partial struct FlaggedBlock
	{
		[FieldOffset(8)] public byte mbIsSet;
	}
}
