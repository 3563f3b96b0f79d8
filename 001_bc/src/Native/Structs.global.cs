// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
// ToolBelt_t.AddToolTarget names the map's nearest search without its namespace and hands it to
// Tool_t.ToolTarget_t, which takes MapDisplay's: one type under both names.
global using NearestSearchIntf_t = MapDisplay.NearestSearchIntf_t;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // 16 bytes compared, Module1.DatabaseEvents.cs:718
internal partial struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:366
internal partial struct AdventureEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct AdventureResultItem_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:1201
internal partial struct AnimatorListenerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // @new(24), Module1.FindManager.cs:441
internal partial struct AppName_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ObserverEvents.cs:42
internal partial struct BackgroundWorkerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:584
internal partial struct ByteArrayHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct CityFinderImpl_t { }
[StructLayout(LayoutKind.Sequential, Size = 132), NativeCppClass] // stride 132, Module1.FindManager.cs:861
internal partial struct CityInfo_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1166
internal partial struct ClientEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct DataExporter_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct DataSeriesInfoList { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.SelectionEvents.cs:519
internal partial struct DatabaseEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.DatabaseEventsHandle at 4, Module1.DatabaseEvents.cs:203
internal partial struct DatabaseEventsObserver_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1013
internal partial struct DelegateProxyHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:80
internal partial struct DelegateSlot { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:537
internal partial struct DeviceListHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:310
internal partial struct DisplayGroupHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct DownloadEventSink { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct FindExtentsImpl_t { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.FindManager.cs:1148
internal partial struct FlightStatusObserverImpl_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct GeoProjectorIntf_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:428
internal partial struct GpiFileEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:17
internal partial struct HandleHolder { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct ImportData_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct JournaledDeviceDataStore_t { }
[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // int at 4, Module1.ControlDrawing.cs:215
internal partial struct MDB_aux_info_tag_type
{
	[FieldOffset(0)] public ContentRef_t mContentRef;
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
	internal struct ContentRef_t { [FieldOffset(0)] public uint mContentId; }
}
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct MDB_lcl_clear_info_tag_type { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct MDB_nrst_adr_tag_type { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct MDB_upinfo_tag_type { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ControlDrawing.cs:284
internal partial struct ManagedHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct NativeHandleData { }
// The geotagger's photo list: the photos at 0 (the 12-byte vector Module1.CreatePhotoCollection
// zeroes) and the photos it skipped at 12 (GeoTagResultsPage_t.cs:30 counts them).
[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass]
internal partial struct NativePhotoCollection
{
	[FieldOffset(12)] internal PhotoVector_t SkippedPhotos;
}
// A vector of photo pointers: first, last and end of storage.
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct PhotoVector_t
{
	internal int mFirst;
	internal int mLast;
	internal int mEnd;

	internal int Count { get { return (mLast - mFirst) / 4; } }
}
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct NativeVersionList { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct NearResultsQueue { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct NearestFilterFunctor_t { }
[StructLayout(LayoutKind.Sequential, Size = 240), NativeCppClass] // gdb.Database_t at 8, Module1.DatabaseEvents.cs:1079
internal partial struct NullDataStore_t { }
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass] // _global_.bju at 8, Module1.FindManager.cs:720
internal partial struct Parser_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct PrintCanvasMinimapImage_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ListDrawing.cs:458
internal partial struct ProgressHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:697
internal partial struct ProgressHolder { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:463
internal partial struct PropertiesProviderHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.ActivityProfiles.cs:111
internal partial struct RouteTagHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.SelectionEvents.cs:378
internal partial struct SelectionEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:240
internal partial struct SettingsEventsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct SonarPoint_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.SelectionEvents.cs:274
internal partial struct SortedOrderHandle { }
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // stride 32, Module1.FindManager.cs:281
internal partial struct Stylesheet_t { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.DeviceTransfer.cs:529
internal partial struct SyncTransferBase { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct UnitsEventsObserver_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct UnlockEventsObserver_t { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct WindowHandle { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct aaq { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:663
internal partial struct aev { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct afb { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:741
internal partial struct aha { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct ahd { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct ahz { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.GroundOverlays.cs:528
internal partial struct akw { }
[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
internal unsafe partial struct ans
{
	[FieldOffset(0)] public void* m_h; // the GCHandle that AllocHandle stores as a pointer (Module1.FolderTree.cs:75)
}
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct atb { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:338
internal partial struct ati { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:458
internal partial struct aun { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:762
internal partial struct avh { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // a GC handle like avh, Module1.Adventures.cs:820
internal partial struct avj { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct azy { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:431
internal partial struct bca { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:1012
internal partial struct bcv { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdh { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.DatabaseEvents.cs:386
internal partial struct bdo { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdr { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdt { }
[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.DatabaseEvents.cs:409
internal partial struct bdu { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdv { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdw { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bdx { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.DatabaseEvents.cs:443
internal partial struct bdy { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bec { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bed { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bel { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct ben { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct beq { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bet { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bfi { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.DatabaseEvents.cs:845
internal partial struct bfj { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bfk { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bfm { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bfz { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgb { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgd { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bge { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgf { }
[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // bgb at 16, Module1.DatabaseEvents.cs:1029
internal partial struct bgg { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgh { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgn { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:86
internal partial struct bgo { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bgp { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.FindManager.cs:157
internal partial struct bhg { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bhj { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.FindManager.cs:271
internal partial struct bhw { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bhx { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bhy { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bhz { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bia { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.FindManager.cs:295
internal partial struct bic { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bid { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.FindManager.cs:321
internal partial struct bie { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bik { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bil { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bim { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bio { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bip { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct biq { }
[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // bix at 16, Module1.FindManager.cs:346
internal partial struct bis { }
[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // biy at 16, Module1.FindManager.cs:367
internal partial struct biu { }
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // int at 20, Module1.FindManager.cs:449
internal partial struct biw { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bix { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct biy { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct biz { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:439
internal partial struct bjd { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bje { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bjf { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bjg { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bji { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:510
internal partial struct bjj { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:523
internal partial struct bjk { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:533
internal partial struct bjl { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.FindManager.cs:840
internal partial struct bju { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bjx { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bjy { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bka { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:870
internal partial struct bkb { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:846
internal partial struct bkd { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // stride 8, Module1.FindManager.cs:901
internal partial struct bkg { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bkj { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bkk { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:876
internal partial struct bkm { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bko { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.FindManager.cs:1026
internal partial struct bkp { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bkr { }
[StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass] // sbyte at 13, Module1.FindManager.cs:931
internal partial struct bkt { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bku { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FindManager.cs:946
internal partial struct bkw { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.FindManager.cs:1005
internal partial struct bla { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bld { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct blg { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct blh { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct bli { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct blj { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct btr { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct buh { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.DeviceCapabilities.cs:35
internal partial struct col { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // void* at 0, Module1.DeviceCapabilities.cs:947
internal partial struct cpm { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:589
internal partial struct cup { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:610
internal partial struct cur { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:938
internal partial struct cvl { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.FolderTree.cs:979
internal partial struct cvm { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct cxr { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct cxs { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct jr { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:360
internal partial struct nr { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.Adventures.cs:513
internal partial struct ns { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct nt { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct pi { }
// The Win32 notification header (NMHDR), laid out as the system lays it out.
[StructLayout(LayoutKind.Sequential), NativeCppClass]
internal unsafe struct tagNMHDR
{
	public void* hwndFrom;
	public nuint idFrom;
	public uint code;
}
// The Win32 header-control notification (NMHEADERW), laid out as the system lays it out.
[StructLayout(LayoutKind.Sequential), NativeCppClass]
internal unsafe struct tagNMHEADERW
{
	public tagNMHDR hdr;
	public int iItem;
	public int iButton;
	public void* pitem;
}
// The Win32 WINDOWPOS of WM_WINDOWPOSCHANGING, laid out as the system lays it out.
[StructLayout(LayoutKind.Sequential), NativeCppClass]
internal unsafe struct tagWINDOWPOS
{
	public void* hwnd;
	public void* hwndInsertAfter;
	public int x;
	public int y;
	public int cx;
	public int cy;
	public uint flags;
}
[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // int at 20, Module1.OverlaySorting.cs:53
internal partial struct tm { }
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
internal partial struct xd { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.DatabaseEvents.cs:471
internal partial struct xe { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:606
internal partial struct ya { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // int at 0, Module1.cs:642
internal partial struct yb { }