// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Standard
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AirlineList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AirlineMap { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AirportInfoList { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:853
	internal partial struct AreaPlotParamIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:90
	internal partial struct AreaPlotParamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:529
	internal partial struct AreaPlotParamVector { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:747
	internal partial struct BootOutputOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.SelectionEvents.cs:448
	internal partial struct Buffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct BufferAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct BufferBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:11
	internal partial struct BufferHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:83
	internal partial struct BufferOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct BufferTag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ByteAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ByteBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ByteCopier { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1179
	internal partial struct ByteStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CacheTree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CacheTreeEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.CacheTreeEntry at 16, Module1.ObserverEvents.cs:958
	internal partial struct CacheTreeNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CapabilityList { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.ListDrawing.cs:374
	internal partial struct ClmBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:533
	internal partial struct ClwBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:542
	internal partial struct ClxBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:551
	internal partial struct ClyBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:578
	internal partial struct ClzBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:560
	internal partial struct CmaBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.ListDrawing.cs:718
	internal partial struct CmhBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ContactInfoList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ContainerNode { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:288
	internal partial struct ContainerPair { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:245
	internal partial struct ConverterDataIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:647
	internal partial struct ConverterDataVector { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:397
	internal partial struct ConverterSymbolIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:673
	internal partial struct ConverterSymbolVector { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	public partial struct CustomOverlayList
	{
		[FieldOffset(4)] public uint _Mysize;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DataImporterAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // bc.DataImporter_t** at 0, Module1.DeviceTransfer.cs:835
	internal partial struct DataImporterIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // bc.DataImporter_t** at 4, Module1.DeviceTransfer.cs:841
	internal partial struct DataImporterVector { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct DataPointIterator
	{
		[FieldOffset(0)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* _Ptr;
	}
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:86
	internal partial struct DataSeriesInfoVector { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.Containers.cs:827
	internal partial struct DeviceEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:39
	internal partial struct DownloadVector { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ControlDrawing.cs:141
	internal partial struct ElementIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:857
	internal partial struct ElevationPointIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:65
	internal partial struct ElevationProfileSelectorParamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EmptyArgument { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryBlock272 { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryBlock308 { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryBlock80 { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryBlockAlt80 { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:813
	internal partial struct EntryIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:820
	internal partial struct EntryList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryListAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryListBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EntryListNode { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:813
	internal partial struct EntryRange { }
	[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass] // int at 60, Module1.cs:291
	internal partial struct FileBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FlightList { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:537
	internal partial struct FlightTree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FlightTreeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FlightTreeCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FlightTreeHead { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // gcs.FlightNode_t at 16, Module1.ObserverEvents.cs:549
	internal partial struct FlightTreeNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FlightTreeValues { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // uint at 4, Module1.Plot.cs:765
	internal partial struct GenericVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFile { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFileIndexMap { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFileItem { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpiFileItemMap { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:749
	internal partial struct GraphParamList { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:1035
	internal partial struct GraphParamPointer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:11
	internal partial struct GraphParamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:733
	internal partial struct GraphParamVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GraphicsPathPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:47
	internal partial struct GridBackgroundParamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:1043
	internal partial struct GridBackgroundPointer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct GroundOverlayList { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1149
	internal partial struct HandleStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct HolderBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:636
	internal partial struct IntSource { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:636
	internal partial struct IntTarget { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:120
	internal partial struct IntTree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct IntTreeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:154
	internal partial struct IntTreeConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct IntTreeContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:120
	internal partial struct IntTreeIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.OverlaySorting.cs:143
	internal partial struct IntTreeNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct IntTreeSelector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ItemArray { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:341
	internal partial struct ItemListIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ItemListNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ItemListValues { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:252
	internal partial struct ItemOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct JnxOverlayTree { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	public partial struct JnxOverlaysSet
	{
		[FieldOffset(4)] public uint _Mysize;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KeyNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KeyNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KeyNodeCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:66
	internal partial struct KeyNodeTree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KeyNodeTreeBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct KmlOverlayDataList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KmlOverlayKeyInsertResult { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KmlOverlayKeySet { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct KmlOverlayTree { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:680
	internal partial struct LabelMap { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LabelMapAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LabelMapBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LabelMapCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LabelMapEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.LabelMapEntry at 16, Module1.ObserverEvents.cs:707
	internal partial struct LabelMapNode { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:666
	internal partial struct LabelMapValues { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:31
	internal partial struct LinearScaleParamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:580
	internal partial struct LinkedSequence { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ListAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // Standard.ListNode* at 0, Module1.DeviceTransfer.cs:156
	internal partial struct ListIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ListNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:385
	internal partial struct MapHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:830
	internal partial struct MapIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:809
	internal partial struct MapIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // byte at 13, Module1.cs:815
	internal partial struct MapNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:799
	internal partial struct MapStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapTree { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // @new(12u), AdventureModeMediaForm_t.cs:59; the vector the animator hands on as arv (Module1.ActivityProfiles.cs NotifyAnimatorPauseForMedia)
	public partial struct MediaPointList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MoveTag { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:443
	internal partial struct MultiSet { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:672
	internal partial struct NameMap { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NameMapAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NameMapBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NameMapCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NameMapEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.NameMapEntry at 16, Module1.ObserverEvents.cs:692
	internal partial struct NameMapNode { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:661
	internal partial struct NameMapValues { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:843
	internal partial struct NativeBufferRange
	{
		[FieldOffset(0)] public int mFirstEntry;
		[FieldOffset(4)] public int mLastEntry;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeCenter { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeContactList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeEndpointList { }
	[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass] // stride 104, Module1.cs:247
	internal partial struct NativeFileStream { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // two pointers read, GeoCacheLog_t.cs:29
	internal partial struct NativeFinderList { }
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // stride 24, Module1.Adventures.cs:399
	internal partial struct NativeOverlayId { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, FeatureDivideTool_t.cs:91
	internal partial struct NativePositionVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NativeState { }
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // stride 24, Module1.cs:873
	internal partial struct NativeString { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // two pointers read, GeoCacheLog_t.cs:44
	internal partial struct NativeTextList { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, BirdsEyeUnlockDialog_t.cs:255
	internal partial struct NativeVector2 { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.ControlDrawing.cs:45
	internal partial struct NativeVector3 { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeBlock72 { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:178
	internal partial struct NodeHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ControlDrawing.cs:270
	internal partial struct NodeHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:348
	internal partial struct NodeList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeListAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:376
	internal partial struct NodeListBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeListContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:388
	internal partial struct NodeListCursor { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:183
	internal partial struct NodeListIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeListNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeListValues { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.DeviceTransfer.cs:276
	internal partial struct NodeOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeTree { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct OverlayChangeInfoList
	{
		[FieldOffset(0)] public global::map.OverlayChangeInfo_t* _Myfirst;
		[FieldOffset(4)] public global::map.OverlayChangeInfo_t* _Mylast;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OverlayIdIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OverlayIdSet { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:554
	internal partial struct OverlayRange { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PlotAllocator { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct PlotInfoRef
	{
		[FieldOffset(0)] public global::plt.PlotInfoHost.PlotInfo_t* _Myiter;
	}
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:191
	internal partial struct PlotIntfVector { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:666
	internal partial struct PlotListVector { }
	[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass] // double at 8, Module1.ControlDrawing.cs:148
	internal partial struct Point2D
	{
		[FieldOffset(0)] public double Lat;
		[FieldOffset(8)] public double Lon;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct PointIterator
	{
		[FieldOffset(0)] public Point2D* _Ptr;
	}
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // int at 8, Module1.ControlDrawing.cs:119
	internal unsafe partial struct PointVector
	{
		[FieldOffset(0)] public Point2D* _First;
		[FieldOffset(4)] public Point2D* _Mylast;
		[FieldOffset(8)] public Point2D* _End;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PointerAllocator { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:836
	internal unsafe partial struct PointerVector
	{
		[FieldOffset(0)] public global::plt.PlotItem** _First;
		[FieldOffset(4)] public global::plt.PlotItem** _Mylast;
		[FieldOffset(8)] public global::plt.PlotItem** _End;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProviderHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProviderResolutionOptionHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProviderResolutionOptionVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProviderTree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProviderTreeEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.ProviderTreeEntry at 16, Module1.ObserverEvents.cs:404
	internal partial struct ProviderTreeNode { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct ProviderVector
	{
		[FieldOffset(0)] public global::gcs.Provider_t* _Myfirst;
		[FieldOffset(4)] public global::gcs.Provider_t* _Mylast;
		[FieldOffset(8)] public global::gcs.Provider_t* _Myend;
		public uint size() { return (uint)(_Mylast - _Myfirst); }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:360
	internal partial struct RawArray { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:355
	internal partial struct RawBlock { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:370
	internal partial struct RawBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:937
	internal partial struct RawChunk { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:932
	internal partial struct RawPool { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:947
	internal partial struct RawSegment { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:942
	internal partial struct RawSlab { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:365
	internal partial struct RawStorage { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:1072
	internal unsafe partial struct RectList
	{
		[FieldOffset(0)] public global::Gdiplus.RectF* _Myfirst;
		[FieldOffset(4)] public global::Gdiplus.RectF* _Mylast;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ResultMessages { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:304
	internal partial struct RootVector { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:312
	internal partial struct RootVectorAlt { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteKeyCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteKeyInsertResult { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	public partial struct RouteList
	{
		[FieldOffset(4)] public uint _Mysize;
		public uint size() { return _Mysize; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.PrintPage.cs:807
	internal partial struct RouteList2 { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.SelectionEvents.cs:645
	internal partial struct RouteNodePair { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:740
	internal partial struct RouteProfileSeriesConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:467
	internal partial struct RouteProfileSeriesIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:429
	internal partial struct RouteProfileSeriesVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SamplePredicate { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ScalarAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SelectionRecord { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:592
	internal partial struct SequenceConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:580
	internal partial struct SequenceIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SequenceNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SequenceValues { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct SeriesBuffer
	{
		[FieldOffset(0)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* _First;
		[FieldOffset(4)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* _Mylast;
		[FieldOffset(8)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* _End;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:977
	internal partial struct SeriesInfoPointer { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct SeriesIterator
	{
		[FieldOffset(0)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Ptr;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct SeriesRef
	{
		[FieldOffset(0)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Mycont;
	}
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct SeriesVector
	{
		[FieldOffset(0)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t* _First;
		[FieldOffset(4)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Mylast;
		[FieldOffset(8)] public global::bc.ProfileTrackPlot_t.TrackProfileSeries_t* _End;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SetAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SetArgument { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SetBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:430
	internal partial struct SetBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SetContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:413
	internal partial struct SetCursor { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:413
	internal partial struct SetCursorSource { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:403
	internal partial struct SetHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1059
	internal partial struct SetIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.PrintPage.cs:588
	internal partial struct SetNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SetNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.PrintPage.cs:553
	internal partial struct SetStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:650
	internal partial struct SetStorageOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:905
	internal partial struct SharedDataPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:804
	internal partial struct SharedEntryPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:833
	internal partial struct SharedEntrySource { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:914
	internal partial struct SharedInfoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:781
	internal partial struct SharedItemPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:790
	internal partial struct SharedRecordPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:923
	internal partial struct SharedStatePtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:788
	internal partial struct SmartClipPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // uint at 8, Module1.Plot.cs:807
	internal partial struct SmartClipVector { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ListDrawing.cs:570
	internal partial struct StorageOwner { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StreamBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StreamBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringAllocatorRef { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:348
	internal partial struct StringMap { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringMapAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringMapBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:340
	internal partial struct StringMapBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StringMapContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.OverlaySorting.cs:332
	internal partial struct StringMapHead { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.OverlaySorting.cs:390
	internal partial struct StringMapIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] // Standard.NativeString at 16, Module1.OverlaySorting.cs:376
	internal partial struct StringMapNode { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.cs:889
	internal partial struct StringVector { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct SubscriptionInfoList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SwapTag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SymbolAllocator { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // int at 0, PopupList_t.cs:136
	public partial struct TableChanges
	{
		[FieldOffset(0)] public int mFlags;
		// The record reads as its flag word (bit 0: waypoints, BulkEditWaypointPropertiesTab_t.Designer.cs:1008).
		public static explicit operator int(TableChanges aChanges) { return aChanges.mFlags; }
		// The code reads the change record as flag bits (0..2, 6, 7 name other tables); the membership flag's bit is not shown: 8 here.
		public bool mActivityProfileDatabaseObjectMembershipsTableChanged { get { return ((mFlags >> 8) & 1) != 0; } }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:272
	internal partial struct TickMarkIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackKeyInsertResult { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackKeySet { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct TrackList { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.PrintPage.cs:752
	internal partial struct TrackList2 { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.cs:21
	internal partial struct Tree { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.DeviceTransfer.cs:296
	internal partial struct TreeAllocatorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeCompareArg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeComparer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.DeviceTransfer.cs:271
	internal partial struct TreeConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.PrintPage.cs:560
	internal partial struct TreeContainer { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeDestroyer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:33
	internal partial struct TreeHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeHead { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:44
	internal partial struct TreeIterator { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct TreeIterator2
	{
		[FieldOffset(0)] public TreeNode2* _Ptr;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:28
	internal partial struct TreeIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeList { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.TreeValue at 16, Module1.cs:63
	internal partial struct TreeNode { }
	[StructLayout(LayoutKind.Explicit, Size = 20), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct TreeNode2
	{
		[FieldOffset(0)] public TreeNode2* Left;
		[FieldOffset(8)] public TreeNode2* Right;
		[FieldOffset(13)] public byte Isnil;
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ElevationProfile.cs:468
	internal partial struct TreeNodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeNodeSet { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeNodeValue { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.cs:74
	internal partial struct TreeStorage { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TreeValue { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UniqueGpiFileItem { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct VectorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // byte at 16, Module1.ControlDrawing.cs:61
	internal partial struct VectorElement { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:242
	internal partial struct VectorHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ControlDrawing.cs:108
	internal partial struct VectorIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:144
	internal partial struct VectorProxy { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.Plot.cs:861
	internal partial struct ViapointInfoIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointIdList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointKeyCompare { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointKeyInsertResult { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointKeySet { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.ObserverEvents.cs:615
	internal partial struct WaypointList { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	public partial struct WaypointList2
	{
		[FieldOffset(4)] public uint _Mysize;
		public uint size() { return _Mysize; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.SelectionEvents.cs:601
	internal partial struct WaypointNodePair { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ObserverEvents.cs:99
	internal partial struct WorkerContext { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YSeriesInfoAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YSeriesInfoList { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct _Container_base0 { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct _Ref_count_base { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct _Nonscalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct _Scalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aak { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aal { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:676
	internal partial struct aam { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:1123
	internal partial struct aan { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:1182
	internal partial struct aao { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct acq { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.aeg at 16, Module1.GroundOverlays.cs:839
	internal partial struct adx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aeb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aeg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct agh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aid { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aie { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aif { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aig { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aih
	{
		[FieldOffset(0)] public global::map.OverlayChangeInfo_t* _Myfirst;
		[FieldOffset(4)] public global::map.OverlayChangeInfo_t* _Mylast;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aii { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aiw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aiz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aja { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ajb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ajc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ajv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct akj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ang { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anp { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct anu { }
	[StructLayout(LayoutKind.Explicit, Size = 17), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct anw
	{
		[FieldOffset(0)] public anw* _Left;
		[FieldOffset(8)] public anw* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public aoe Value;
	}
	[StructLayout(LayoutKind.Explicit, Size = 17), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct any
	{
		[FieldOffset(0)] public any* _Left;
		[FieldOffset(8)] public any* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public aof Value;
	}
	[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct anz
	{
		[FieldOffset(0)] public anz* _Left;
		[FieldOffset(8)] public anz* _Right;
		[FieldOffset(13)] public byte _Isnil;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aoa { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aob { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aoc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aoe { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aof { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aog
	{
		[FieldOffset(0)] public anu* _Mynode;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aoh
	{
		[FieldOffset(0)] public anw* _Mynode;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aoi
	{
		[FieldOffset(0)] public any* _Mynode;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aok
	{
		[FieldOffset(0)] public global::gdb.Route_t* _Ptr;
		[FieldOffset(4)] public _Ref_count_base* _Rep;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aom
	{
		[FieldOffset(0)] public global::gdb.Track_t* _Ptr;
		[FieldOffset(4)] public _Ref_count_base* _Rep;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aon
	{
		[FieldOffset(0)] public global::gdb.Route_t* _Ptr;
		[FieldOffset(4)] public _Ref_count_base* _Rep;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aoo
	{
		[FieldOffset(0)] public global::gdb.Waypoint_t* _Ptr;
		[FieldOffset(4)] public _Ref_count_base* _Rep;
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct aop
	{
		[FieldOffset(0)] public global::gdb.Track_t* _Ptr;
		[FieldOffset(4)] public _Ref_count_base* _Rep;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aor { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:44
	internal partial struct api { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct apl { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:567
	internal partial struct apu { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ActivityProfiles.cs:582
	internal partial struct apx { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ActivityProfiles.cs:590
	internal partial struct apz { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ActivityProfiles.cs:609
	internal partial struct aqa { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqc { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.ActivityProfiles.cs:621
	internal partial struct aqd { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqe { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqf { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:602
	internal partial struct aqg { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:774
	internal partial struct aqj { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.ActivityProfiles.cs:981
	internal partial struct aqw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aqy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct arb { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:987
	internal partial struct arc { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:1012
	internal partial struct arj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:925
	internal partial struct ark { }
	[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // stride 48, Module1.ActivityProfiles.cs:974
	internal partial struct arl { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.Adventures.cs:553
	internal partial struct arv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct asc { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:1215
	internal partial struct asd { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // Standard.asi at 16, Module1.ActivityProfiles.cs:1232
	internal partial struct asg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ash { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct asi { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:1245
	internal partial struct asj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // gdb.Thumbnail_t* at 0, Module1.Adventures.cs:34
	internal partial struct ast { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ate { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.Adventures.cs:391
	internal partial struct atj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:359
	internal partial struct atm { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Adventures.cs:408
	internal partial struct atn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ato { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct atq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct atr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct att { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // Standard.atq* at 0, Module1.Adventures.cs:415
	internal partial struct atu { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:923
	internal partial struct auh { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:936
	internal partial struct aum { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:930
	internal partial struct auo { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.GroundOverlays.cs:946
	internal partial struct auq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aur { }
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // stride 24, Module1.Adventures.cs:561
	internal partial struct auu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct axu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct axz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct azq { }
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct azt
	{
		[FieldOffset(0)] public azt* _Left;
		[FieldOffset(8)] public azt* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public Value_t Value;
		[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass]
		internal struct Value_t { [FieldOffset(0)] public int _First; [FieldOffset(4)] public global::gdb.JnxProviderLayer_t _Second; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct azv { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:82
	internal partial struct bbt { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bbv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bcd { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bce { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:663
	internal partial struct bci { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bcj { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:678
	internal partial struct bck { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:843
	internal partial struct bco { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bea { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct beb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct btp { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct btu { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // void at 4, Module1.MapDisplay.cs:195
	internal partial struct btx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bua { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bub { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // ogl.Overlay_t* at 0, Module1.MapDisplay.cs:417
	internal partial struct bug { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.MapDisplay.cs:535
	internal partial struct buj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bul { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bum { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bun { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bvc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bve { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bwu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bwv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bww { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bxz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct byb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct byg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct byh { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:478
	internal partial struct byt { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:443
	internal partial struct byu { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:484
	internal partial struct byv { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:478
	internal partial struct bza { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:484
	internal partial struct bzb { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:723
	internal partial struct cbl { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cch { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:762
	internal partial struct cco { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:746
	internal partial struct ccp { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ccs { }
	[StructLayout(LayoutKind.Explicit, Size = 40), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cct
	{
		[FieldOffset(0)] public cct* _Left;
		[FieldOffset(8)] public cct* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public Value_t Value;
		[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass]
		internal struct Value_t { [FieldOffset(0)] public global::gdb.JnxTileId_t _First; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ccv { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // float at 4, Module1.GroundOverlays.cs:855
	internal partial struct ccw { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.GroundOverlays.cs:789
	internal partial struct cdg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cdh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cdw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ceb { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:1056
	internal partial struct cem { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:1108
	internal partial struct ceu { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:1118
	internal partial struct cev { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceCapabilities.cs:723
	internal partial struct cpc { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.DeviceCapabilities.cs:716
	internal partial struct cpe { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cpf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cpg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cph { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // Standard.cph* at 0, Module1.DeviceCapabilities.cs:747
	internal partial struct cpi { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // uint at 0, Module1.DeviceCapabilities.cs:1022
	internal partial struct cpr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cpu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cpv { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // Standard.cpu* at 0, Module1.DeviceCapabilities.cs:1028
	internal partial struct cpw { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:676
	internal partial struct cuh { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal partial struct cuk
	{
		[FieldOffset(0)] public global::cur ptr;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal partial struct cul
	{
		[FieldOffset(0)] public global::cup ptr;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cum { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cun { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.FolderTree.cs:626
	internal partial struct cus { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.FolderTree.cs:631
	internal partial struct cut { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cuw { }
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cuy
	{
		[FieldOffset(0)] public cuy* _Left;
		[FieldOffset(8)] public cuy* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public Value_t Value;
		[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass]
		internal struct Value_t { [FieldOffset(0)] public int _First; [FieldOffset(4)] public global::cur _Second; }
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cuz
	{
		[FieldOffset(0)] public cuy* _Myhead;
		[FieldOffset(4)] public uint _Mysize;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cva { }
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cvc
	{
		[FieldOffset(0)] public cvc* _Left;
		[FieldOffset(8)] public cvc* _Right;
		[FieldOffset(13)] public byte _Isnil;
		[FieldOffset(16)] public Value_t Value;
		[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass]
		internal struct Value_t { [FieldOffset(0)] public int _First; [FieldOffset(4)] public global::cup _Second; }
	}
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cvd
	{
		[FieldOffset(0)] public cvc* _Myhead;
		[FieldOffset(4)] public uint _Mysize;
	}
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cve
	{
		[FieldOffset(0)] public cvc* _Mynode;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cvf { }
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct cvg
	{
		[FieldOffset(0)] public cuy* _Mynode;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cvh { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:692
	internal partial struct ds { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:670
	internal partial struct dv { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:730
	internal partial struct ec { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:589
	internal unsafe partial struct eg
	{
		// An iterator passes as the const iterator it derives from: both hold the node pointer at 0.
		public static unsafe implicit operator ww(eg aIterator) { return *(ww*)&aIterator; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:559
	internal unsafe partial struct eh
	{
		// An iterator passes as the const iterator it derives from: both hold the node pointer at 0.
		public static unsafe implicit operator wv(eh aIterator) { return *(wv*)&aIterator; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:560
	internal unsafe partial struct ei
	{
		// An iterator passes as the const iterator it derives from: both hold the node pointer at 0.
		public static unsafe implicit operator wu(ei aIterator) { return *(wu*)&aIterator; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:663
	internal partial struct el { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.MapDisplay.cs:565
	internal partial struct en { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.MapDisplay.cs:559
	internal partial struct eo { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:744
	internal partial struct eq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct exception { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct hu { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.DatabaseEvents.cs:755
	internal partial struct ju { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct kj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct kk { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct kr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ks { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ln { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct nd { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct nj { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct nm { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct nn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct np { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.MapDisplay.cs:145
	internal partial struct nx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ny { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct oa { }
	[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass] // stride 80, Module1.Containers.cs:142
	internal partial struct os { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct runtime_error { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.Containers.cs:89
	internal partial struct sw { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.Containers.cs:130
	internal partial struct sy { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:136
	internal partial struct th { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:887
	internal partial struct uc { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:272
	internal partial struct ue { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:280
	internal partial struct uf { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:685
	internal partial struct ug { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ui { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:296
	internal partial struct uk { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:328
	internal partial struct ul { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct un { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct uo { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct up { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct uq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ur { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct us { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct uu { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:756
	internal partial struct uv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct uw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ux { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:644
	internal partial struct uy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct uz { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:365
	internal partial struct va { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vc { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:304
	internal partial struct vd { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:312
	internal partial struct ve { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:320
	internal partial struct vf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vg { }
	[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.Containers.cs:500
	internal partial struct vh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vi { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:341
	internal partial struct vj { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:349
	internal partial struct vk { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vo { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vp { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:357
	internal partial struct vq { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:372
	internal partial struct vs { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vt { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct vy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wf { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:669
	internal partial struct wg { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wl { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:636
	internal partial struct wm { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wo { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:473
	internal partial struct wp { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:762
	internal partial struct wr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ws { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wt { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:541
	internal partial struct wu { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:571
	internal partial struct wv { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:595
	internal partial struct ww { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wx { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:628
	internal partial struct wy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct wz { }
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // sbyte at 8, Module1.ActivityProfiles.cs:682
	internal partial struct xb { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.DatabaseEvents.cs:462
	internal partial struct xc { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Containers.cs:730
	internal partial struct xf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct yz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct zb { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct zc { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct zf { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct zh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct zi { }
}
