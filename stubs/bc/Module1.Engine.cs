// Stand-in for the native engine that this code drives and that is not part of it: map drawing and
// map products, the map, route and search databases, devices and network services. It keeps what
// the code hands it (EngineStandIn_t) and answers from that; what was never handed to it is not
// there (no map products installed, no devices found, no results).
using System;
using System.Runtime.InteropServices;
using bc;

internal partial class Module1
{
	internal static void ReleaseRouteLines(System.Collections.Generic.IList<RouteLineItem_t> aRouteLines)
	{
		EngineStandIn_t.Keep("ReleaseRouteLines", aRouteLines, null);
	}

	internal static unsafe gdb.DirectionImages_t* GetDirectionImages(void* aArg1)
	{
		return (gdb.DirectionImages_t*)EngineStandIn_t.Answer<IntPtr>("GetDirectionImages", (IntPtr)aArg1);
	}

	internal static unsafe void* acgp(mpl.ItemLabel_t* aItem)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("acgp", (IntPtr)aItem);
	}

	internal static unsafe int acgq(mpl.ItemLabel_t* aItem)
	{
		return EngineStandIn_t.Answer<int>("acgq", (IntPtr)aItem);
	}

	/// <summary>The find extents are a 4-byte block holding a GC handle to their events, which GetFindExtentsEvents hands back.</summary>
	internal static unsafe FindExtentsImpl_t* CreateFindExtentsImpl(bc.FindExtentsEventsImpl_t aEvents)
	{
		FindExtentsImpl_t* vImpl = (FindExtentsImpl_t*)@new(4u);
		*(int*)vImpl = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(aEvents));
		return vImpl;
	}

	internal static unsafe bc.FindExtentsEvents_t GetFindExtentsEvents(FindExtentsImpl_t* aImpl)
	{
		return (bc.FindExtentsEvents_t)System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)(*(int*)aImpl)).Target;
	}

	/// <summary>The adventure's display group, kept by the adventure's id for FindAdventureDisplayGroup to find.</summary>
	internal static unsafe bc.Adventure_t AddAdventure(bc.AdventureManagerImpl_t* aImpl, App.Core.NativeHandle5* aAdventure)
	{
		adv.Adventure_t* vAdventure = (adv.Adventure_t*)*(int*)aAdventure;
		if (vAdventure == null)
		{
			return null;
		}
		bc.Adventure_t vGroup = new bc.Adventure_t(vAdventure);
		vGroup.SetParent(GetAdventureManager().Group);
		EngineStandIn_t.Keep("Adventure:" + ToManagedString((Standard.NativeOverlayId*)((byte*)vAdventure + 960)), (IntPtr)aImpl, vGroup);
		return vGroup;
	}

	internal static void AddHandleReference(int aValue)
	{
		EngineStandIn_t.Keep("AddHandleReference", aValue, null);
	}

	internal static void AddMixedTypeMenuItem(NativeInterop.ToolStripDropDownButton_t aToolStripDropDown, System.EventHandler aArg2)
	{
		EngineStandIn_t.Keep("AddMixedTypeMenuItem", aToolStripDropDown, new object[] { aArg2 });
	}

	internal static unsafe void AddRef(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("AddRef", (IntPtr)aArg1, null);
	}

	internal static unsafe void AddReference(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("AddReference", (IntPtr)aArg1, null);
	}

	internal static unsafe void AddReference(int aCounter)
	{
		AddReference((App.Core.ThreadSafeRefCounter_t*)aCounter);
	}

	internal static unsafe void AddRubberBandVia(bc.RubberBandImpl_t* aRubberBandImpl, geo.Position_t* aViaPos)
	{
		EngineStandIn_t.Keep("AddRubberBandVia", (IntPtr)aRubberBandImpl, new object[] { (IntPtr)aViaPos });
	}

	internal static unsafe void AddRubberBandVias(bc.RubberBandImpl_t* aRubberBandImpl, geo.Polyline_t* aPolyline)
	{
		EngineStandIn_t.Keep("AddRubberBandVias", (IntPtr)aRubberBandImpl, new object[] { (IntPtr)aPolyline });
	}

	/// <summary>A separator after the menu's last item, where it has items and doesn't end in one.</summary>
	internal static void AddTrailingSeparator(System.Windows.Forms.ContextMenuStrip aContextMenu)
	{
		int vCount = aContextMenu.Items.Count;
		if (vCount > 0 && !(aContextMenu.Items[vCount - 1] is System.Windows.Forms.ToolStripSeparator))
		{
			aContextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());
		}
	}

	internal static unsafe void AdjustMergeDataForDevice(bc.DataDevice_t aArg1, gdb.Database_t* aData)
	{
		EngineStandIn_t.Keep("AdjustMergeDataForDevice", aArg1, new object[] { (IntPtr)aData });
	}

	internal static unsafe bool IsLogFinderListEmpty(cxr* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("IsLogFinderListEmpty", (IntPtr)aArg1);
	}

	internal static unsafe std.gh* GetLogFinderAt(cxr* aFinders, uint aI)
	{
		EngineStandIn_t.Keep("GetLogFinderAt", (IntPtr)aFinders, new object[] { aI });
		return default(std.gh*);
	}

	internal static unsafe bool IsLogTextListEmpty(cxs* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("IsLogTextListEmpty", (IntPtr)aArg1);
	}

	internal static unsafe std.gh* GetLogTextAt(cxs* aTexts, uint aI)
	{
		EngineStandIn_t.Keep("GetLogTextAt", (IntPtr)aTexts, new object[] { aI });
		return default(std.gh*);
	}

	internal static unsafe uint GetLogTextCount(cxs* aTexts)
	{
		return EngineStandIn_t.Answer<uint>("GetLogTextCount", (IntPtr)aTexts);
	}

	internal static unsafe cxs* GetLogTexts(gdb.GeocacheData_t.Log_t* aLog)
	{
		return (cxs*)EngineStandIn_t.Answer<IntPtr>("GetLogTexts", (IntPtr)aLog);
	}

	internal static unsafe uint GetLogFinderCount(cxr* aFinders)
	{
		return EngineStandIn_t.Answer<uint>("GetLogFinderCount", (IntPtr)aFinders);
	}

	internal static unsafe cxr* GetLogFinders(gdb.GeocacheData_t.Log_t* aLog)
	{
		return (cxr*)EngineStandIn_t.Answer<IntPtr>("GetLogFinders", (IntPtr)aLog);
	}

	internal static unsafe std.gh* GetLogId(gdb.GeocacheData_t.Log_t* aLog)
	{
		return (std.gh*)EngineStandIn_t.Answer<IntPtr>("GetLogId", (IntPtr)aLog);
	}

	internal static unsafe std.gh* GetLogType(gdb.GeocacheData_t.Log_t* aLog)
	{
		return (std.gh*)EngineStandIn_t.Answer<IntPtr>("GetLogType", (IntPtr)aLog);
	}

	internal static unsafe std.gh* GetLogDate(gdb.GeocacheData_t.Log_t* aLog)
	{
		return (std.gh*)EngineStandIn_t.Answer<IntPtr>("GetLogDate", (IntPtr)aLog);
	}

	internal static void ahnj(NativeInterop.ResizableTextBox_t aName)
	{
		EngineStandIn_t.Keep("ahnj", aName, null);
	}

	internal static int akqs(object aArg1)
	{
		return EngineStandIn_t.Answer<int>("akqs", aArg1);
	}

	internal static int akqu(object aArg1)
	{
		return EngineStandIn_t.Answer<int>("akqu", aArg1);
	}

	internal static int akqw(object aArg1)
	{
		return EngineStandIn_t.Answer<int>("akqw", aArg1);
	}

	internal static unsafe int akxu(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return EngineStandIn_t.Answer<int>("akxu", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe void* akxv(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("akxv", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe void* akxw(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("akxw", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe void* akxx(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("akxx", (IntPtr)aDataSeriesInfo);
	}

	internal static unsafe void* akxy(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("akxy", (IntPtr)aDataSeriesInfo);
	}

	internal static void akxz(System.Drawing.Graphics aArg1, System.Drawing.Rectangle aTmpRectangle, System.Drawing.Color aColor, string aText, System.Drawing.Color aTmpControlColor, System.Drawing.Font aFont)
	{
		EngineStandIn_t.Keep("akxz", aArg1, new object[] { aTmpRectangle, aColor, aText, aTmpControlColor, aFont });
	}

	internal static int akym(object aArg1)
	{
		return EngineStandIn_t.Answer<int>("akym", aArg1);
	}

	internal static unsafe int amup(Gdiplus.Color* aArg1)
	{
		return EngineStandIn_t.Answer<int>("amup", (IntPtr)aArg1);
	}

	internal static unsafe int amur(Gdiplus.Color* aArg1)
	{
		return EngineStandIn_t.Answer<int>("amur", (IntPtr)aArg1);
	}

	internal static unsafe int amut(Gdiplus.Color* aArg1)
	{
		return EngineStandIn_t.Answer<int>("amut", (IntPtr)aArg1);
	}

	internal static unsafe void AnchorRubberBandEnd(bc.RubberBandImpl_t* aRubberBandImpl, geo.Position_t* aViaPos)
	{
		EngineStandIn_t.Keep("AnchorRubberBandEnd", (IntPtr)aRubberBandImpl, new object[] { (IntPtr)aViaPos });
	}

	internal static unsafe int ancp(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return EngineStandIn_t.Answer<int>("ancp", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe void* ancq(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ancq", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe Gdiplus.Color* ancr(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
	{
		return (Gdiplus.Color*)EngineStandIn_t.Answer<IntPtr>("ancr", (IntPtr)aYSeriesInfo);
	}

	internal static unsafe void* ancs(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ancs", (IntPtr)aDataSeriesInfo);
	}

	internal static unsafe Gdiplus.Color* anct(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
	{
		return (Gdiplus.Color*)EngineStandIn_t.Answer<IntPtr>("anct", (IntPtr)aDataSeriesInfo);
	}

	internal static void ancu(System.Drawing.Graphics aArg1, System.Drawing.Rectangle aTheRect, System.Drawing.Color aColor, string aArg4, System.Drawing.Color aTheTextColor, System.Drawing.Font aFont)
	{
		EngineStandIn_t.Keep("ancu", aArg1, new object[] { aTheRect, aColor, aArg4, aTheTextColor, aFont });
	}

	internal static unsafe int andh(Gdiplus.Color* aArg1)
	{
		return EngineStandIn_t.Answer<int>("andh", (IntPtr)aArg1);
	}

	internal static void AppendActivityProfilesToComboBox(object aArg1, object aArg2, int aProfileId)
	{
		EngineStandIn_t.Keep("AppendActivityProfilesToComboBox", aArg1, new object[] { aArg2, aProfileId });
	}

	internal static unsafe void AppendPolyline(geo.Polyline_t* aArg1, geo.Polyline_t* aPolyline)
	{
		EngineStandIn_t.Keep("AppendPolyline", (IntPtr)aArg1, new object[] { (IntPtr)aPolyline });
	}

	/// <summary>The position goes on at the end of the polyline's points (its vector's first and last pointers at 4 and 8), in a new block.</summary>
	internal static unsafe void AppendPolylinePosition(geo.Polyline_t* aArg1, geo.Position_t* aViaPos)
	{
		int* vVector = (int*)((byte*)aArg1 + 4);
		int vCount = vVector[0] == 0 ? 0 : (vVector[1] - vVector[0]) / 8;
		long* vPoints = (long*)@new((uint)(8 * (vCount + 1)));
		for (int vIndex = 0; vIndex < vCount; vIndex++)
		{
			vPoints[vIndex] = ((long*)vVector[0])[vIndex];
		}
		vPoints[vCount] = *(long*)aViaPos;
		vVector[0] = (int)vPoints;
		vVector[1] = (int)(vPoints + vCount + 1);
	}

	internal static bool IsChildRow(System.Windows.Forms.ListViewItem aItem)
	{
		return EngineStandIn_t.Answer<bool>("IsChildRow", aItem);
	}

	internal static bool IsLastChildRow(System.Windows.Forms.ListViewItem aItem)
	{
		return EngineStandIn_t.Answer<bool>("IsLastChildRow", aItem);
	}

	internal static void RefreshLabelText(System.Windows.Forms.Label aLength)
	{
		EngineStandIn_t.Keep("RefreshLabelText", aLength, null);
	}

	/// <summary>Two overlay ids are equal when their key texts (at 28) are.</summary>
	internal static unsafe bool AreJnxOverlayDataIdsEqual(gdb.JnxOverlayDataId_t* aLeft, gdb.JnxOverlayDataId_t* aRight)
	{
		return aLeft == aRight || (aLeft != null && aRight != null && ToManagedString((Standard.NativeString*)((byte*)aLeft + 28)) == ToManagedString((Standard.NativeString*)((byte*)aRight + 28)));
	}

	internal static unsafe bool AreJnxOverlayIdsEqual(Database.JnxOverlayDataId_t* aKey, gdb.JnxOverlayDataId_t* aOther)
	{
		return AreJnxOverlayDataIdsEqual(aKey, aOther);
	}

	/// <summary>Two overlay ids are equal when their key texts (at 28) are.</summary>
	internal static unsafe bool AreKmlOverlayDataIdsEqual(gdb.KmlOverlayDataId_t* aArg1, gdb.KmlOverlayDataId_t* aNewKey)
	{
		return aArg1 == aNewKey || (aArg1 != null && aNewKey != null && ToManagedString((Standard.NativeString*)((byte*)aArg1 + 28)) == ToManagedString((Standard.NativeString*)((byte*)aNewKey + 28)));
	}

	internal static unsafe bool AreKmlOverlayIdsEqual(Database.KmlOverlayDataId_t* aKovlId, gdb.KmlOverlayDataId_t* aOther)
	{
		return AreKmlOverlayDataIdsEqual(aKovlId, aOther);
	}

	internal static unsafe void* asdd(gcs.Provider_t* aProvider)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("asdd", (IntPtr)aProvider);
	}

	internal static unsafe object asfu(gcs.Provider_t* aProvider)
	{
		return EngineStandIn_t.Answer<object>("asfu", (IntPtr)aProvider);
	}

	internal static unsafe void AssignCellValue(App.Core.NativeCell* aCell, uint aSize)
	{
		EngineStandIn_t.Keep("AssignCellValue", (IntPtr)aCell, new object[] { aSize });
	}

	internal static unsafe void AssignOptionalDisplayMode(App.Core.OptionalDisplayModeBase* aArg1, gdb.DisplayMode_t* aNextValue)
	{
		EngineStandIn_t.Keep("AssignOptionalDisplayMode", (IntPtr)aArg1, new object[] { (IntPtr)aNextValue });
	}

	internal static unsafe void AssignOptionalDouble(App.Core.OptionalDoubleBase* aArg1, App.Core.DoubleValue* aNextValue)
	{
		EngineStandIn_t.Keep("AssignOptionalDouble", (IntPtr)aArg1, new object[] { (IntPtr)aNextValue });
	}

	internal static unsafe void AssignOptionalSymbol(App.Core.OptionalSymbolBase* aArg1, gdb.Symbol_t* aNextValue)
	{
		EngineStandIn_t.Keep("AssignOptionalSymbol", (IntPtr)aArg1, new object[] { (IntPtr)aNextValue });
	}

	internal static unsafe void AssignPlotCore(plt.PlotCore* aArg1, plt.PlotCore* aArg2)
	{
		EngineStandIn_t.Keep("AssignPlotCore", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void AssignSymbolConverterCore(plt.SymbolConverterCore* aArg1, plt.SymbolConverterCore* aArg2)
	{
		EngineStandIn_t.Keep("AssignSymbolConverterCore", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void AssignValueBase(App.Core.ValueBase* aArg1, App.Core.ValueBase* aArg2)
	{
		EngineStandIn_t.Keep("AssignValueBase", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void* atrl()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("atrl", null);
	}

	/// <summary>A device's folder database shows its root list (the device's data) under the device.</summary>
	internal static unsafe void AttachFolderDatabase(bc.FolderDatabaseImpl_t* aArg1, bc.DataDevice_t aArg2, bool aArg3)
	{
		EngineStandIn_t.Keep("AttachFolderDatabase", (IntPtr)aArg1, new object[] { aArg2, aArg3 });
		bc.DisplayGroup_t vRoot = GetListGroup(aArg1, null);
		vRoot.SetParent(aArg2);
		SetDisplayGroupHandleTarget((DisplayGroupHandle*)((byte*)aArg1 + 28), vRoot);
		GetDisplayGroupManager().AddDisplayGroup(vRoot, false);
	}

	/// <summary>The adventure's data list hears its store's notices (as its observers do) until ResetObserver.</summary>
	internal static unsafe void AttachObserver(bc.AdventureUserDataListObserver_t* aArg1, Adventure_t aAdventure)
	{
		ResetObserver(aArg1);
		ConstructDatabaseEventsObserver(null, (DatabaseEventsImpl_t)GetObserverEvents(aArg1), aAdventure.DataStore);
		EngineStandIn_t.Keep("AttachObserver", (IntPtr)aArg1, (IntPtr)aAdventure.DataStore);
	}

	internal static unsafe void* atyc(gcs.Provider_t* aProvider)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("atyc", (IntPtr)aProvider);
	}

	internal static unsafe std.gh* atye(void* aArg1)
	{
		return (std.gh*)EngineStandIn_t.Answer<IntPtr>("atye", (IntPtr)aArg1);
	}

	internal static unsafe void* atyh()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("atyh", null);
	}

	internal static unsafe void* aube(gcs.Provider_t* aProvider)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("aube", (IntPtr)aProvider);
	}

	internal static unsafe ushort GetProviderId(gcs.Provider_t* aProvider)
	{
		return EngineStandIn_t.Answer<ushort>("GetProviderId", (IntPtr)aProvider);
	}

	internal static unsafe object aufa(gcs.Provider_t* aProvider)
	{
		return EngineStandIn_t.Answer<object>("aufa", (IntPtr)aProvider);
	}

	internal static unsafe void* augi()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("augi", null);
	}

	internal static unsafe void SetShowBandwidthWarning(void* aArg1, uint aProductId, bool aArg3)
	{
		EngineStandIn_t.Keep("SetShowBandwidthWarning", (IntPtr)aArg1, new object[] { aProductId, aArg3 });
	}

	internal static unsafe void* augy()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("augy", null);
	}

	internal static unsafe void* aukq()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("aukq", null);
	}

	internal static unsafe win.RegKey_t* auni()
	{
		return (win.RegKey_t*)EngineStandIn_t.Answer<IntPtr>("auni", null);
	}

	internal static void AutoResizeColumn(System.Windows.Forms.ColumnHeader aArg1, System.Windows.Forms.AutoSizeMode aArg2)
	{
		EngineStandIn_t.Keep("AutoResizeColumn", aArg1, new object[] { aArg2 });
	}

	internal static unsafe void* auzz(gcs.Provider_t* aProvider)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("auzz", (IntPtr)aProvider);
	}

	internal static unsafe object avdv(gcs.Provider_t* aProvider)
	{
		return EngineStandIn_t.Answer<object>("avdv", (IntPtr)aProvider);
	}

	internal static unsafe void* avdx()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("avdx", null);
	}

	internal static unsafe void AxisScaleApplyTickInterval(plt.AxisScale* aSelf, double* aTickInterval)
	{
		EngineStandIn_t.Keep("AxisScaleApplyTickInterval", (IntPtr)aSelf, new object[] { (IntPtr)aTickInterval });
	}

	internal static unsafe bool AxisScaleQueryA(plt.AxisScale* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("AxisScaleQueryA", (IntPtr)aArg1);
	}

	internal static unsafe bool AxisScaleQueryB(plt.AxisScale* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("AxisScaleQueryB", (IntPtr)aArg1);
	}

	internal static unsafe ushort* ayko(void* aArg1, uint aArg2)
	{
		EngineStandIn_t.Keep("ayko", (IntPtr)aArg1, new object[] { aArg2 });
		return default(ushort*);
	}

	internal static unsafe void CancelBaseGpsTransfer(gdx.GpsDataTransfer_t* aArg1)
	{
		EngineStandIn_t.Keep("CancelBaseGpsTransfer", (IntPtr)aArg1, null);
	}

	internal static unsafe void CancelSearch(fnd.Manager_t* aArg1)
	{
		EngineStandIn_t.Keep("CancelSearch", (IntPtr)aArg1, null);
	}

	internal static unsafe bool CanDuplicateWaypoints(boost.multi_index.detail.WaypointIndex* aArg1)
	{
		return aArg1 != null && !aArg1->Empty();
	}

	internal static bool CanInstallMaps()
	{
		return EngineStandIn_t.Answer<bool>("InstallMaps", null);
	}

	/// <summary>Keeps the profile type picked; a change of type changes the current profile, which its listeners hear.</summary>
	internal static unsafe void ChangeActivityProfileType(win.ProfileStatus* aArg1, int aArg2)
	{
		if (EngineStandIn_t.Answer<int>("ActivityProfileType", (IntPtr)aArg1) != aArg2)
		{
			EngineStandIn_t.Keep("ActivityProfileType", (IntPtr)aArg1, aArg2);
			bc.ActivityProfileListener.NotifyCurrentActivityProfileChanged();
		}
	}

	internal static unsafe void CheckDatabaseLimits(gdb.Database_t* aArg1, bc.DeviceLimits_t aDeviceLimits_t, bool aCheckRouteLimitations, bool aCheckRouteViaLimitations, bool aCheckTrackLimitations, bool aCheckWaypointLimiations)
	{
		EngineStandIn_t.Keep("CheckDatabaseLimits", (IntPtr)aArg1, new object[] { aDeviceLimits_t, aCheckRouteLimitations, aCheckRouteViaLimitations, aCheckTrackLimitations, aCheckWaypointLimiations });
	}

	/// <summary>
	/// The call is only recorded, and the database keeps everything it held; a clearing call would
	/// leave it empty.
	/// </summary>
	internal static unsafe void ClearDatabase(gdb.Database_t* aArg1)
	{
		EngineStandIn_t.Keep("ClearDatabase", (IntPtr)aArg1, null);
	}

	internal static void ClearImageList(System.Windows.Forms.ImageList aSmallImageList)
	{
		EngineStandIn_t.Keep("ClearImageList", aSmallImageList, null);
	}

	internal static unsafe void ClearRouteId(gdb.RouteId_t* aRouteId)
	{
		EngineStandIn_t.Keep("ClearRouteId", (IntPtr)aRouteId, null);
	}

	internal static unsafe void CompleteTransfer(bc.GpsDataTransfer_t* aArg1)
	{
		EngineStandIn_t.Keep("CompleteTransfer", (IntPtr)aArg1, null);
	}

	internal static unsafe void ComputeProfileElevation(gdb.Track_t* aTrack)
	{
		EngineStandIn_t.Keep("ComputeProfileElevation", (IntPtr)aTrack, null);
	}

	/// <summary>
	/// The finder memory is handed back untouched, with no finder built in it; a constructor of
	/// this kind leaves a built object in the memory it is given. The provider is only recorded.
	/// </summary>
	internal static unsafe Native.AddressFindCityFinder_t* ConstructCityFinder(Native.AddressFindCityFinder_t* aAddressFindCityFinder_t, Native.AddressFindComponentDataProvider_t* aProvider)
	{
		EngineStandIn_t.Keep("ConstructCityFinder", (IntPtr)aAddressFindCityFinder_t, new object[] { (IntPtr)aProvider });
		return aAddressFindCityFinder_t;
	}

	internal static unsafe Native.AddressFindCountryFinder_t* ConstructCountryFinder(Native.AddressFindCountryFinder_t* aAddressFindCountryFinder_t, Native.AddressFindComponentDataProvider_t* aProvider)
	{
		EngineStandIn_t.Keep("ConstructCountryFinder", (IntPtr)aAddressFindCountryFinder_t, new object[] { (IntPtr)aProvider });
		return aAddressFindCountryFinder_t;
	}

	internal static unsafe gfi.Database_t* ConstructDatabase(gfi.Database_t* aRawDatabase)
	{
		return (gfi.Database_t*)EngineStandIn_t.Answer<IntPtr>("ConstructDatabase", (IntPtr)aRawDatabase);
	}

	/// <summary>The folder database block (32 bytes) with its database at 20 and its all-data group's handle at 28 (no group yet); the database and device are kept, and the library's (no device) as the one trips are made in.</summary>
	internal static unsafe bc.FolderDatabaseImpl_t* ConstructFolderDatabase(bc.FolderDatabaseImpl_t* aPtr, gfi.Database_t* aDatabase, bc.DataDevice_t aDevice)
	{
		for (int vIndex = 0; vIndex < 32; vIndex++)
		{
			((byte*)aPtr)[vIndex] = 0;
		}
		aPtr->fpDb = aDatabase;
		AllocDisplayGroupHandle((DisplayGroupHandle*)((byte*)aPtr + 28));
		EngineStandIn_t.Keep("ConstructFolderDatabase", (IntPtr)aPtr, new object[] { (IntPtr)aDatabase, aDevice });
		if (aDevice == null)
		{
			EngineStandIn_t.Keep("FolderDatabaseImpl", null, (IntPtr)aPtr);
		}
		return aPtr;
	}

	/// <summary>
	/// As with the finders, nothing is built here: the memory comes back exactly as it was given.
	/// </summary>
	internal static unsafe bc.GpsDataObserver_t* ConstructGpsDataObserver(bc.GpsDataObserver_t* aRawObserver, gdb.Database_t* aArg2, bc.UsbGps_t aArg3)
	{
		EngineStandIn_t.Keep("ConstructGpsDataObserver", (IntPtr)aRawObserver, new object[] { (IntPtr)aArg2, aArg3 });
		return aRawObserver;
	}

	internal static unsafe bc.MapEventsObserver_t* ConstructMapEventsObserver(bc.MapEventsObserver_t* aMemory, bc.MapEvents_t aArg2, MapDisplay.DisplayIntf_t* aDisplay)
	{
		EngineStandIn_t.Keep("ConstructMapEventsObserver", (IntPtr)aMemory, new object[] { aArg2, (IntPtr)aDisplay });
		System.Collections.Generic.List<IntPtr> vObservers = EngineStandIn_t.Answer<System.Collections.Generic.List<IntPtr>>("DisplayObservers", (IntPtr)aDisplay);
		if (vObservers == null)
		{
			vObservers = new System.Collections.Generic.List<IntPtr>();
			EngineStandIn_t.Keep("DisplayObservers", (IntPtr)aDisplay, vObservers);
		}
		vObservers.Add((IntPtr)aMemory);
		return aMemory;
	}

	internal static unsafe bc.NonsyncTransfer_t* ConstructNonsyncTransfer(bc.NonsyncTransfer_t* aRawTransfer, bc.UsbGps_t aArg2)
	{
		EngineStandIn_t.Keep("ConstructNonsyncTransfer", (IntPtr)aRawTransfer, new object[] { aArg2 });
		return aRawTransfer;
	}

	internal static unsafe Native.AddressFindPostalCodeFinder_t* ConstructPostalCodeFinder(Native.AddressFindPostalCodeFinder_t* aAddressFindPostalCodeFinder_t, Native.AddressFindComponentDataProvider_t* aProvider)
	{
		EngineStandIn_t.Keep("ConstructPostalCodeFinder", (IntPtr)aAddressFindPostalCodeFinder_t, new object[] { (IntPtr)aProvider });
		return aAddressFindPostalCodeFinder_t;
	}

	internal static unsafe Native.AddressFindStateFinder_t* ConstructStateFinder(Native.AddressFindStateFinder_t* aAddressFindStateFinder_t, Native.AddressFindComponentDataProvider_t* aProvider)
	{
		EngineStandIn_t.Keep("ConstructStateFinder", (IntPtr)aAddressFindStateFinder_t, new object[] { (IntPtr)aProvider });
		return aAddressFindStateFinder_t;
	}

	internal static unsafe Native.AddressFindStreetFinder_t* ConstructStreetFinder(Native.AddressFindStreetFinder_t* aAddressFindStreetFinder_t, Native.AddressFindComponentDataProvider_t* aProvider)
	{
		EngineStandIn_t.Keep("ConstructStreetFinder", (IntPtr)aAddressFindStreetFinder_t, new object[] { (IntPtr)aProvider });
		return aAddressFindStreetFinder_t;
	}

	internal static unsafe bc.SyncTransfer_t* ConstructSyncTransfer(bc.SyncTransfer_t* aSyncTransfer_t, bc.DataDevice_t aArg2)
	{
		EngineStandIn_t.Keep("ConstructSyncTransfer", (IntPtr)aSyncTransfer_t, new object[] { aArg2 });
		return aSyncTransfer_t;
	}

	internal static unsafe void ConstructTrackId(gdb.TrackId_t* aId)
	{
		EngineStandIn_t.Keep("ConstructTrackId", (IntPtr)aId, null);
	}

	/// <summary>The units events (one) observe the units options.</summary>
	internal static unsafe UnitsEventsObserver_t* ConstructUnitsEventsObserver(UnitsEventsObserver_t* aMemory, bc.UnitsEvents_t aArg2)
	{
		EngineStandIn_t.Keep("ConstructUnitsEventsObserver", (IntPtr)aMemory, new object[] { aArg2 });
		EngineStandIn_t.Keep("UnitsObserver", "units", aArg2);
		return aMemory;
	}

	/// <summary>The units options: when they change, the route tags' stops are made again, their observer hears the new units and then that the units were updated, and so do the main view's on-screen controls.</summary>
	internal static unsafe void SetUnitsOptions(measurement.AreaUnits_t aArea, measurement.DepthUnits_t aDepth, measurement.DistUnitsTypes_t aDistance, measurement.ElevationUnits_t aElevation, measurement.TemperatureUnits_t aTemperature, measurement.PressureUnits_t aPressure)
	{
		string vUnits = string.Join(",", aArea, aDepth, aDistance, aElevation, aTemperature, aPressure);
		string vKept = EngineStandIn_t.Answer<string>("UnitsOptions", "units");
		EngineStandIn_t.Keep("UnitsOptions", "units", vUnits);
		bc.UnitsEvents_t vObserver = EngineStandIn_t.Answer<bc.UnitsEvents_t>("UnitsObserver", "units");
		if (vKept != null && vKept != vUnits && vObserver != null)
		{
			// The routes' stops, made in the old units, are made again (their tags reload).
			foreach (System.Collections.Generic.KeyValuePair<IntPtr, IntPtr> vRoute in UserTable("Routes", StoreDatabase(GetDataStore())))
			{
				bc.RouteTag_t.HandleRouteUpdate((gdb.RouteId_t*)vRoute.Key, (gdb.Route_t*)vRoute.Value);
			}
			vObserver.raise_UnitsOptionsChanged(aArea, aDepth, aDistance, aElevation, default(measurement.LiquidVolumeUnits_t), aTemperature, default(measurement.WeightUnitsTypes_t), aPressure);
			vObserver.raise_UnitsUpdated();
			// The main view's on-screen controls name their zoom levels in the new units.
			foreach (IntPtr vControl in EngineStandIn_t.Answer<System.Collections.Generic.List<IntPtr>>("ControlObservers", (IntPtr)MasterDisplay()) ?? new System.Collections.Generic.List<IntPtr>())
			{
				NotifyUnitsUpdated((bc.OnscreenControlObserver_t*)vControl);
			}
		}
	}

	internal static unsafe void ConstructWaypoint(gdb.RouteWaypoint_t* aTarget, gdb.RouteWaypoint_t* aSource)
	{
		EngineStandIn_t.Keep("ConstructWaypoint", (IntPtr)aTarget, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void ConstructWaypointId(gdb.WaypointId_t* aId)
	{
		EngineStandIn_t.Keep("ConstructWaypointId", (IntPtr)aId, null);
	}

	/// <summary>
	/// Nothing is copied: aRegionMemory is returned unchanged, whereas a copy would leave it equal
	/// to aNewRegion.
	/// </summary>
	internal static unsafe geo.Region_t* CopyRegion(geo.Region_t* aRegionMemory, geo.Region_t* aNewRegion)
	{
		EngineStandIn_t.Keep("CopyRegion", (IntPtr)aRegionMemory, new object[] { (IntPtr)aNewRegion });
		return aRegionMemory;
	}

	/// <summary>The route's stops at the indices go on the clipboard as waypoints, each named as the stops list names it, at its place and elevation.</summary>
	internal static unsafe bool CopyRouteStopsToClipboard(int[] aIndices, bc.RouteTag_t aRoute)
	{
		UserItem_t vRoute = aRoute == null ? null : ResolveUserItem("Routes", aRoute.Id);
		if (vRoute == null)
		{
			return false;
		}
		System.Collections.Generic.List<RouteStopItem_t> vStops = RouteStops((gdb.RouteId_t*)vRoute.Id);
		gdb.Database_t* vCopied = ConstructDatabase((gdb.Database_t*)EmptyBlock("CopiedStops", null, SizeOfDatabase()));
		foreach (int vIndex in System.Array.FindAll(aIndices, aIndex => aIndex >= 0 && aIndex < vStops.Count))
		{
			UserItem_t vWaypoint = NewUserItem("Waypoints", vStops[vIndex].ToString());
			vWaypoint.Position = vRoute.Points[vIndex];
			vWaypoint.Altitude = vRoute.Elevations.Count == vRoute.Points.Count ? vRoute.Elevations[vIndex] ?? double.NaN : double.NaN;
			UserTable("Waypoints", vCopied)[vWaypoint.Id] = vWaypoint.Item;
		}
		CountItems(vCopied, "Waypoints");
		return UserTable("Waypoints", vCopied).Count > 0 && CopyToClipboard(vCopied, null);
	}

	/// <summary>
	/// This copies nothing either: the target keeps its old contents.
	/// </summary>
	internal static unsafe gdb.RouteTrail_t* CopyRouteTrail(gdb.RouteTrail_t* aLValue, gdb.RouteTrail_t* aValue)
	{
		EngineStandIn_t.Keep("CopyRouteTrail", (IntPtr)aLValue, new object[] { (IntPtr)aValue });
		return aLValue;
	}

	internal static unsafe void CopyRouteWaypoint(gdb.RouteWaypoint_t* aSlot, gdb.RouteWaypoint_t* aSource)
	{
		EngineStandIn_t.Keep("CopyRouteWaypoint", (IntPtr)aSlot, new object[] { (IntPtr)aSource });
	}

	internal static unsafe win.UniqueDeviceId_t* CopyUniqueDeviceId(win.UniqueDeviceId_t* aArg1, win.UniqueDeviceId_t* aValue)
	{
		EngineStandIn_t.Keep("CopyUniqueDeviceId", (IntPtr)aArg1, new object[] { (IntPtr)aValue });
		return aArg1;
	}

	internal static unsafe UnlockEventsObserver_t* Create_UnlockEventsObserver(UnlockEventsObserver_t* aObserver, bc.UnlockEvents_t aArg2)
	{
		EngineStandIn_t.Keep("Create_UnlockEventsObserver", (IntPtr)aObserver, new object[] { aArg2 });
		return aObserver;
	}

	internal static unsafe void CreateAccount(void* aArg1)
	{
		EngineStandIn_t.Keep("CreateAccount", (IntPtr)aArg1, null);
	}

	internal static unsafe bc.GeoSettingsEventsObserver_t* CreateGeoSettingsEventsObserver(bc.GeoSettingsEventsObserver_t* aObserverMemory, bc.GeoSettingsEvents_t aArg2)
	{
		EngineStandIn_t.Keep("CreateGeoSettingsEventsObserver", (IntPtr)aObserverMemory, new object[] { aArg2 });
		return aObserverMemory;
	}

	internal static void CreateHeaderFont(ref clr.AutoFont aHeaderFont, BaseCamp.Client.PhotoAlbumList_t aArg2)
	{
		EngineStandIn_t.Keep("CreateHeaderFont", null, new object[] { aArg2 });
	}

	internal static unsafe NativeInterop.MapTooltipIntf_t CreateRouteTooltip(geo.Position_t* aPosition, bc.Tool_t.ToolTarget_t aTarget, bool aArg3)
	{
		EngineStandIn_t.Keep("CreateRouteTooltip", (IntPtr)aPosition, new object[] { aTarget, aArg3 });
		return default(NativeInterop.MapTooltipIntf_t);
	}

	internal static void CreateSubHeaderFont(ref clr.AutoFont aSubHeaderFont, BaseCamp.Client.PhotoAlbumList_t aArg2)
	{
		EngineStandIn_t.Keep("CreateSubHeaderFont", null, new object[] { aArg2 });
	}

	internal static unsafe void DecrementReference(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("DecrementReference", (IntPtr)aArg1, null);
	}

	internal static unsafe void DeleteElevationProfileSelectorParam(plt.ElevationProfileSelectorParam_t* aOld, uint aArg2)
	{
		EngineStandIn_t.Keep("DeleteElevationProfileSelectorParam", (IntPtr)aOld, new object[] { aArg2 });
	}

	internal static void DeleteElevationSelectorParam(uint aArg1, int aArg2)
	{
		EngineStandIn_t.Keep("DeleteElevationSelectorParam", aArg1, new object[] { aArg2 });
	}

	internal static unsafe void DeleteGraphicsPath(Standard.GraphicsPathPtr* aArg1)
	{
		EngineStandIn_t.Keep("DeleteGraphicsPath", (IntPtr)aArg1, null);
	}

	internal static void DeleteLinearScaleParam(uint aArg1, int aArg2)
	{
		EngineStandIn_t.Keep("DeleteLinearScaleParam", aArg1, new object[] { aArg2 });
	}

	internal static unsafe void DeleteLinearScaleParam(plt.LinearScaleParam_t* aParam, uint aArg2)
	{
		DeleteLinearScaleParam((uint)aParam, (int)aArg2);
	}

	internal static unsafe void DestroyCallbackTimer(bc.CallbackTimer_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyCallbackTimer", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyDataProvider(fnd.AddressFindComponentDataProvider_t* aSelf)
	{
		EngineStandIn_t.Keep("DestroyDataProvider", (IntPtr)aSelf, null);
	}

	internal static unsafe void DestroyGraphParam(plt.GraphParam_t* aGraphParam)
	{
		EngineStandIn_t.Keep("DestroyGraphParam", (IntPtr)aGraphParam, null);
	}

	internal static unsafe void DestroyLayer3d(bc.ProfileSelectionDisplayLayer3d_t* aPtr)
	{
		EngineStandIn_t.Keep("DestroyLayer3d", (IntPtr)aPtr, null);
	}

	internal static unsafe void DestroyMapDisplayLayer(map.GdbDisplayLayer_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyMapDisplayLayer", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyNativeValue(App.Core.NativeValue* aValue)
	{
		EngineStandIn_t.Keep("DestroyNativeValue", (IntPtr)aValue, null);
	}

	internal static unsafe void DestroyNativeValue(Standard.NativeValue* aValue)
	{
		EngineStandIn_t.Keep("DestroyNativeValue", (IntPtr)aValue, null);
	}

	internal static unsafe void DestroyOverlayChangeRange(Standard.OverlayChangeInfoList* aChangedTiles, map.OverlayChangeInfo_t* aArg2, map.OverlayChangeInfo_t* aArg3)
	{
		EngineStandIn_t.Keep("DestroyOverlayChangeRange", (IntPtr)aChangedTiles, new object[] { (IntPtr)aArg2, (IntPtr)aArg3 });
	}

	internal static unsafe void DestroyOverlayData(gdb.JnxOverlayData_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyOverlayData", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyOverlayDataMembers(gdb.JnxOverlayData_t* aSelf)
	{
		EngineStandIn_t.Keep("DestroyOverlayDataMembers", (IntPtr)aSelf, null);
	}

	internal static unsafe void DestroyProvider(gcs.Provider_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyProvider", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyRouteIterator(gdb.rte_iterator* aCurrent)
	{
		EngineStandIn_t.Keep("DestroyRouteIterator", (IntPtr)aCurrent, null);
	}

	internal static unsafe void DestroyRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* aItem)
	{
		EngineStandIn_t.Keep("DestroyRouteProfileSeries", (IntPtr)aItem, null);
	}

	internal static unsafe void DestroyScoredResult(fnd.ScoredResult_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyScoredResult", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroySeries(bc.ProfileTrackPlot_t.TrackProfileSeries_t* aNext)
	{
		EngineStandIn_t.Keep("DestroySeries", (IntPtr)aNext, null);
	}

	internal static unsafe void DestroySmartClip(gdi.SmartClip_t* aOld)
	{
		EngineStandIn_t.Keep("DestroySmartClip", (IntPtr)aOld, null);
	}

	internal static unsafe void DestroyTrackIterator(gdb.trk_iterator* aCurrent)
	{
		EngineStandIn_t.Keep("DestroyTrackIterator", (IntPtr)aCurrent, null);
	}

	internal static unsafe void DestroyTrackpoint(gdb.Trackpoint_t* aTrackpoint)
	{
		EngineStandIn_t.Keep("DestroyTrackpoint", (IntPtr)aTrackpoint, null);
	}

	/// <summary>
	/// The list is only recorded; nothing in it is destroyed or freed, whereas a destroy call ends
	/// the list.
	/// </summary>
	internal static unsafe void DestroyWaypoints(Standard.WaypointList* aList)
	{
		EngineStandIn_t.Keep("DestroyWaypoints", (IntPtr)aList, null);
	}

	/// <summary>The root list goes with the folder database (none before the first is made).</summary>
	internal static unsafe void DetachFolderDatabase(bc.FolderDatabaseImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("DetachFolderDatabase", (IntPtr)aArg1, null);
		if (aArg1 != null)
		{
			GetDisplayGroupManager().RemoveDisplayGroupComplete(GetListDisplayGroup(aArg1));
		}
	}

	/// <summary>The store keeps each custom POI file's on or off state by the file's id.</summary>
	internal static unsafe void DisableStoredGpiFile(byte* aStore, Standard.NativeString* aGpiFileItemId)
	{
		EngineStandIn_t.Keep("GpiFileOn:" + ToManagedString(aGpiFileItemId), (IntPtr)aStore, false);
	}

	internal static unsafe void DiscoverCloudStorageDevices(void* aArg1)
	{
		EngineStandIn_t.Keep("DiscoverCloudStorageDevices", (IntPtr)aArg1, null);
	}

	internal static void DisplayFlexInfo()
	{
		EngineStandIn_t.Keep("DisplayFlexInfo", null, null);
	}

	internal static void DrawColorKey(System.Drawing.Graphics aArg1, System.Drawing.Rectangle aBoxRect, System.Drawing.Color aColor, string aText, System.Drawing.Color aForeground, System.Drawing.Font aFont)
	{
		EngineStandIn_t.Keep("DrawColorKey", aArg1, new object[] { aBoxRect, aColor, aText, aForeground, aFont });
	}

	internal static unsafe void DrawImageScaled(System.Drawing.Graphics aGraphics, Gdiplus.Image* aArg2, System.Drawing.Rectangle aArg3)
	{
		EngineStandIn_t.Keep("DrawImageScaled", aGraphics, new object[] { (IntPtr)aArg2, aArg3 });
	}

	internal static unsafe void DrawImageUnscaled(System.Drawing.Graphics aGraphics, Gdiplus.Image* aArg2, int aArg3, int aArg4)
	{
		EngineStandIn_t.Keep("DrawImageUnscaled", aGraphics, new object[] { (IntPtr)aArg2, aArg3, aArg4 });
	}

	/// <summary>The drop marker: a bar over the box (between two rows, where the stop would go).</summary>
	internal static void DrawInsertionMarker(System.Drawing.Rectangle aRect, System.Drawing.Graphics aGraphics)
	{
		aGraphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, aRect);
	}

	/// <summary>
	/// The engine draws a data list's cells (the symbol's image and the text); the stand-in draws
	/// each cell's image (DrawSubItemImage) and text, in the highlight colours on a selected row.
	/// </summary>
	internal static void DrawSubItem(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs)
	{
		bool vSelected = aArgs.Item.Selected;
		if (vSelected)
		{
			aArgs.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, aArgs.Bounds);
		}
		// The symbol column's cell holds its image (the waypoint's symbol, none for no symbol; the item's kind).
		bc.ImageSubItem_t vImage = aArgs.SubItem.Tag as bc.ImageSubItem_t;
		if (vImage != null && (vImage.Image != null || vImage.ImageList != null))
		{
			DrawSubItemImage(aArgs.Graphics, aArgs.Bounds, vImage);
		}
		System.Windows.Forms.TextRenderer.DrawText(aArgs.Graphics, aArgs.SubItem.Text, aArgs.Item.ListView.Font, aArgs.Bounds, vSelected ? System.Drawing.SystemColors.HighlightText : aArgs.Item.ListView.ForeColor, System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.NoPrefix);
	}

	/// <summary>A cell drawn as the data list's are, or its image (an ImageSubItem_t tag) at its left.</summary>
	internal static void DrawSubItemDefault(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs)
	{
		bc.ImageSubItem_t vImage = aArgs.SubItem.Tag as bc.ImageSubItem_t;
		if (vImage == null)
		{
			DrawSubItem(aArgs);
		}
		else if (vImage.Image != null)
		{
			aArgs.Graphics.DrawImage(vImage.Image, aArgs.Bounds.Left, aArgs.Bounds.Top, Math.Min(vImage.Image.Width, aArgs.Bounds.Height), Math.Min(vImage.Image.Height, aArgs.Bounds.Height));
		}
	}

	internal static void DrawSubItemForRename(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs)
	{
		EngineStandIn_t.Keep("DrawSubItemForRename", aArgs, null);
	}

	internal static void DrawSubItemText(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs)
	{
		EngineStandIn_t.Keep("DrawSubItemText", aArgs, null);
	}

	internal static unsafe void EnableStoredGpiFile(byte* aStore, Standard.NativeString* aGpiFileItemId)
	{
		EngineStandIn_t.Keep("GpiFileOn:" + ToManagedString(aGpiFileItemId), (IntPtr)aStore, true);
	}

	internal static unsafe void EndBirdsEyeSession(gcs.OverlayFactory_t* aArg1)
	{
		EngineStandIn_t.Keep("EndBirdsEyeSession", (IntPtr)aArg1, null);
	}

	internal static unsafe void* Enterprise()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("Enterprise", null);
	}

	internal static unsafe void EraseQueuedJnxOverlay(Standard.JnxOverlayTree* aArg1, gdb.JnxOverlayDataId_t* aOverlay)
	{
		EngineStandIn_t.Keep("EraseQueuedJnxOverlay", (IntPtr)aArg1, new object[] { (IntPtr)aOverlay });
	}

	internal static unsafe void EraseQueuedKmlOverlay(Standard.KmlOverlayTree* aArg1, gdb.KmlOverlayDataId_t* aOverlay)
	{
		EngineStandIn_t.Keep("EraseQueuedKmlOverlay", (IntPtr)aArg1, new object[] { (IntPtr)aOverlay });
	}

	internal static void Export()
	{
		EngineStandIn_t.Keep("Export", null, null);
	}

	/// <summary>The form the control sits on.</summary>
	internal static System.Windows.Forms.Form FindParentForm(System.Windows.Forms.Control aControl)
	{
		return aControl == null ? null : aControl.FindForm();
	}

	internal static unsafe void FixGfiDatabase(void* aArg1)
	{
		EngineStandIn_t.Keep("FixGfiDatabase", (IntPtr)aArg1, null);
	}

	internal static unsafe void FlushConverted(Standard.StreamBuffer* aArg1)
	{
		EngineStandIn_t.Keep("FlushConverted", (IntPtr)aArg1, null);
	}

	internal static unsafe void FlushPending(Standard.StreamBuffer* aArg1)
	{
		EngineStandIn_t.Keep("FlushPending", (IntPtr)aArg1, null);
	}

	/// <summary>The unit's free space as GetDeviceDetails tells it (in megabytes); unknown, empty.</summary>
	internal static string FormatFreeSpace(bc.DataDevice_t aDevice)
	{
		string vName = null, vVersion = null;
		ulong? vFree = null, vTotal = null;
		GetDeviceDetails(aDevice, ref vName, ref vVersion, ref vFree, ref vTotal);
		return vFree == null ? string.Empty : FormatFileSize(vFree.Value * 1024 * 1024);
	}

	internal static unsafe void FreeAfiBuffer(Standard.NativeRecord* aRecord)
	{
		EngineStandIn_t.Keep("FreeAfiBuffer", (IntPtr)aRecord, null);
	}

	internal static unsafe void FreeAgdBuffer(Standard.NativeSegment* aSegment)
	{
		EngineStandIn_t.Keep("FreeAgdBuffer", (IntPtr)aSegment, null);
	}

	internal static unsafe void FreeBackgroundWorkerHandle(BackgroundWorkerHandle* aArg1)
	{
		EngineStandIn_t.Keep("FreeBackgroundWorkerHandle", (IntPtr)aArg1, null);
	}

	internal static unsafe void FreeItemArray(Standard.ItemArray* aArray)
	{
		EngineStandIn_t.Keep("FreeItemArray", (IntPtr)aArray, null);
	}

	internal static unsafe void FreeLayer3d(bc.ProfileSelectionDisplayLayer3d_t* aPtr)
	{
		EngineStandIn_t.Keep("FreeLayer3d", (IntPtr)aPtr, null);
	}

	internal static unsafe string GetActiveRouteStatusText()
	{
		return ActiveStatusText("Routes", GetActiveData().ActiveRouteId());
	}

	internal static unsafe string GetActiveTrackStatusText()
	{
		return ActiveStatusText("Tracks", GetActiveData().ActiveTrackId());
	}

	internal static unsafe win.ProfileStatus* GetActivityProfiles()
	{
		return (win.ProfileStatus*)EngineStandIn_t.Answer<IntPtr>("ActivityProfiles", null);
	}

	internal static unsafe win.ActivityProfileStore_t* GetActivityProfileStore()
	{
		return (win.ActivityProfileStore_t*)EngineStandIn_t.Answer<IntPtr>("ActivityProfileStore", null);
	}

	internal static unsafe string GetAmbientPressureText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("AmbientPressureText", (IntPtr)aTrackpoint);
	}

	internal static unsafe string GetBarometricPressureText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("BarometricPressureText", (IntPtr)aTrackpoint);
	}

	internal static unsafe string GetCadenceText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("CadenceText", (IntPtr)aTrackpoint);
	}

	internal static unsafe int* GetColorValue(App.Core.OptionalColorBase* aArg1)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("ColorValue", (IntPtr)aArg1);
	}

	internal static unsafe object GetConverter(Standard.StreamBuffer* aArg1)
	{
		return EngineStandIn_t.Answer<object>("Converter", (IntPtr)aArg1);
	}

	/// <summary>The user's record, whose database (a pointer at 76) is the library's.</summary>
	internal static unsafe byte* GetCurrentUser()
	{
		byte* vUser = (byte*)EmptyBlock("CurrentUser", null, 84u);
		*(gdb.Database_t**)(vUser + 76) = StoreDatabase(GetDataStore());
		return vUser;
	}

	internal static unsafe int* GetDefaultActivityProfileId(win.ActivityProfileStore_t* aArg1)
	{
		return (int*)EmptyBlock("DefaultActivityProfileId", (IntPtr)aArg1, 4u);
	}

	/// <summary>The group sent from when a group is not sendable: the transfer manager's own.</summary>
	internal static bc.DisplayGroup_t GetDefaultSendGroup()
	{
		return GetTransferManager().Group;
	}

	internal static unsafe string GetDepthText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("DepthText", (IntPtr)aTrackpoint);
	}

	internal static int GetDeviceFolderImageIndex(bc.Device_t aLDevice, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("DeviceFolderImageIndex", aLDevice);
	}

	internal static int GetDeviceImageIndex(bc.Device_t aVal, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("DeviceImageIndex", aVal);
	}

	internal static unsafe System.Collections.Generic.List<NativeInterop.AdventureItem> GetDirtyAdventures(bc.AdventureManagerImpl_t* aImpl)
	{
		return EngineStandIn_t.Answer<System.Collections.Generic.List<NativeInterop.AdventureItem>>("DirtyAdventures", (IntPtr)aImpl) ?? new System.Collections.Generic.List<NativeInterop.AdventureItem>();
	}

	internal static unsafe bool GetDisplayFlag(void* aArg1, uint aProductId)
	{
		return EngineStandIn_t.Answer<bool>("DisplayFlag", (IntPtr)aArg1);
	}

	internal static unsafe MapDisplay.DisplaySettings_t* GetDisplaySettings()
	{
		return (MapDisplay.DisplaySettings_t*)EngineStandIn_t.Answer<IntPtr>("DisplaySettings", null);
	}

	internal static bc.DisplayGroup_t GetDownloadingOverlaysFolder()
	{
		return EngineStandIn_t.Answer<bc.DisplayGroup_t>("DownloadingOverlaysFolder", null);
	}

	/// <summary>The exception's code, as kept for it; none (0) otherwise.</summary>
	internal static unsafe int GetErrorCode(glo.Exception_t* aArg1)
	{
		return EngineStandIn_t.Answer<int>("ErrorCode", (IntPtr)aArg1);
	}

	/// <summary>The exception's reason as narrow text (a block of its own, ending in 0).</summary>
	internal static unsafe sbyte* GetErrorMessage(glo.Exception_t* aArg1)
	{
		byte[] vText = System.Text.Encoding.UTF8.GetBytes(aArg1 == null ? string.Empty : aArg1->Reason());
		sbyte* vMessage = (sbyte*)@new((uint)vText.Length + 1u);
		System.Runtime.InteropServices.Marshal.Copy(vText, 0, (IntPtr)vMessage, vText.Length);
		vMessage[vText.Length] = 0;
		return vMessage;
	}

	internal static unsafe tdb.Product_t* GetFeatureProduct(tdb.ProductSelection_t* aSelection)
	{
		return (tdb.Product_t*)EngineStandIn_t.Answer<IntPtr>("FeatureProduct", (IntPtr)aSelection);
	}

	internal static unsafe sbyte* GetFileName(glo.Exception_t* aException)
	{
		return (sbyte*)EngineStandIn_t.Answer<IntPtr>("FileName", (IntPtr)aException);
	}

	internal static System.Drawing.Image GetFileTypeImage(string aFileExtension)
	{
		return EngineStandIn_t.Answer<System.Drawing.Image>("FileTypeImage", aFileExtension);
	}

	internal static bc.FindManager_t GetFindManager()
	{
		return EngineStandIn_t.Answer<bc.FindManager_t>("FindManager", null);
	}

	/// <summary>
	/// The engine's custom POI store, made once: the file items' container (the begin and end of its
	/// storage, allocated with the store for 16 item pointers) and the unique files' index, a head and
	/// a count (16 bytes). No custom POI file is installed here, so both stay empty (end == begin).
	/// </summary>
	internal static unsafe byte* GetGpiFileStore()
	{
		IntPtr vStore = EngineStandIn_t.Answer<IntPtr>("GpiFileStore", null);
		if (vStore == IntPtr.Zero)
		{
			vStore = (IntPtr)@new(16u);
			memset((void*)vStore, 0, 16);
			int vItems = (int)@new(16u * 4u);
			((int*)vStore)[0] = vItems;
			((int*)vStore)[1] = vItems;
			EngineStandIn_t.Keep("GpiFileStore", null, vStore);
		}
		return (byte*)vStore;
	}

	/// <summary>The unique files in the store's index (GpiFileItem pointers), in the index's order.</summary>
	internal static unsafe System.Collections.Generic.List<IntPtr> GetIndexedGpiFiles(Standard.GpiFileIndexMap* aIndex)
	{
		return EngineStandIn_t.Answer<System.Collections.Generic.List<IntPtr>>("IndexedGpiFiles", (IntPtr)aIndex) ?? new System.Collections.Generic.List<IntPtr>();
	}

	/// <summary>A file item's id, name, size, date modified and source.</summary>
	internal static unsafe string[] GetGpiFileItemColumns(App.Core.GpiFileItem* aItem)
	{
		return EngineStandIn_t.Answer<string[]>("GpiFileItemColumns", (IntPtr)aItem) ?? new string[5];
	}

	/// <summary>A file is on until it is turned off.</summary>
	internal static unsafe bool IsGpiFileItemEnabled(App.Core.GpiFileItem* aItem)
	{
		object vOn = EngineStandIn_t.Answer<object>("GpiFileOn:" + GetGpiFileItemColumns(aItem)[0], (IntPtr)GetGpiFileStore());
		return vOn == null || (bool)vOn;
	}

	internal static unsafe string GetHeartRateText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("HeartRateText", (IntPtr)aTrackpoint);
	}

	internal static unsafe void* GetHostDeviceName()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("HostDeviceName", null);
	}

	/// <summary>
	/// The size is looked up by the Graphics alone and the image is never read, so every image
	/// drawn on one Graphics gets the same answer, and an unknown Graphics gets an empty size.
	/// </summary>
	internal static unsafe System.Drawing.Size GetImageSize(System.Drawing.Graphics aGraphics, Gdiplus.Image* aArg2)
	{
		return EngineStandIn_t.Answer<System.Drawing.Size>("ImageSize", aGraphics);
	}

	internal static unsafe tdb.Product_t* GetInstalledMapProduct()
	{
		return (tdb.Product_t*)EngineStandIn_t.Answer<IntPtr>("InstalledMapProduct", null);
	}

	/// <summary>The Install Maps item's text: the engine's when it keeps one, else the item's own caption.</summary>
	internal static string GetInstallMapsMenuText()
	{
		return EngineStandIn_t.Answer<string>("InstallMapsMenuText", null) ?? new System.ComponentModel.ComponentResourceManager(typeof(MapsMenu_t)).GetString("mInstallMapsMenuItem.Text");
	}

	internal static unsafe void* GetJournalManager()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("JournalManager", null);
	}

	internal static unsafe void* GetLcidMap()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("LcidMap", null);
	}

	internal static unsafe ushort GetLineNumber(glo.Exception_t* aException)
	{
		return EngineStandIn_t.Answer<ushort>("LineNumber", (IntPtr)aException);
	}

	internal static uint GetLinkCount(System.Collections.Generic.List<string> aArg1)
	{
		return aArg1 == null ? 0u : (uint)aArg1.Count;
	}

	internal static unsafe Standard.StringVector* GetLinksValue(App.Core.LinksHolder* aArg1)
	{
		return (Standard.StringVector*)EngineStandIn_t.Answer<IntPtr>("LinksValue", (IntPtr)aArg1);
	}

	internal static int GetListFolderImageIndex(bc.ListTag_t aLListTag, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("ListFolderImageIndex", aLListTag);
	}

	internal static int GetListFolderImageIndex(bc.ListFolderTag_t aListFolderTag, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("ListFolderImageIndex", aListFolderTag);
	}

	internal static int GetListImageIndex(bc.ListTag_t aVal2, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("ListImageIndex", aVal2);
	}

	internal static int GetListImageIndex(bc.ListFolderTag_t aVal3, System.Windows.Forms.ImageList aFolderImages, bool aArg3, bool aArg4)
	{
		return EngineStandIn_t.Answer<int>("ListImageIndex", aVal3);
	}

	internal static unsafe void* GetMapDataManager()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("MapDataManager", null);
	}

	internal static unsafe Standard.NativeString* GetMetadataDescription(void* aArg1)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("MetadataDescription", (IntPtr)aArg1);
	}

	internal static unsafe int GetMetadataDifficulty(void* aArg1)
	{
		return EngineStandIn_t.Answer<int>("MetadataDifficulty", (IntPtr)aArg1);
	}

	internal static unsafe int* GetOptionalIntValue(App.Core.OptionalInt* aArg1)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("OptionalIntValue", (IntPtr)aArg1);
	}

	internal static unsafe void* GetOverlayArea(map.RegionShapeOverlay_t* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("OverlayArea", (IntPtr)aArg1);
	}

	/// <summary>The length in metres along the polyline's positions (its vector at 4) and on to the end point.</summary>
	internal static unsafe double GetPathLength(geo.Polyline_t* aArg1, geo.Position_t* aEndPoint)
	{
		int* vVector = (int*)((byte*)aArg1 + 4);
		double vLength = 0.0;
		for (int vAddress = vVector[0]; vAddress < vVector[1]; vAddress += 8)
		{
			vLength += PositionDistance((geo.Position_t*)vAddress, vAddress + 8 < vVector[1] ? (geo.Position_t*)(vAddress + 8) : aEndPoint);
		}
		return vLength;
	}

	internal static unsafe void* GetProductNotificationManager()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ProductNotificationManager", null);
	}

	internal static unsafe void* getProductSubscriptions()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ProductSubscriptions", null);
	}

	internal static unsafe void* GetProductUpdateSettings()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ProductUpdateSettings", null);
	}

	/// <summary>
	/// The profile's route preferences (a 136-byte block, empty at first) as a copy to edit, read
	/// from what SaveProfileRouteCalculationData kept on disk: what the panel changes in it is the
	/// profile's only once it is saved.
	/// </summary>
	internal static unsafe void* GetProfileRouteCalculationData(void* aArg1, int aArg2)
	{
		void* vEdited = EmptyBlock("ProfileRouteCalculationDataEdited", aArg2, 136u);
		ReadProfileRouteCalculationData(aArg2, vEdited);
		return vEdited;
	}

	internal static unsafe bc.ProfileSelection_t* GetProfileSelection()
	{
		return (bc.ProfileSelection_t*)EngineStandIn_t.Answer<IntPtr>("ProfileSelection", null);
	}

	internal static System.Drawing.Image GetRatingImage(string aArg1)
	{
		return EngineStandIn_t.Answer<System.Drawing.Image>("RatingImage", aArg1);
	}

	internal static unsafe byte* GetRouteId(App.Core.RouteHandleBase* aArg1)
	{
		return (byte*)EngineStandIn_t.Answer<IntPtr>("RouteId", (IntPtr)aArg1);
	}

	internal static unsafe int GetScore(fnd.ScoredResult_t* aA)
	{
		return EngineStandIn_t.Answer<int>("Score", (IntPtr)aA);
	}

	private static readonly string[] sSearchTypeNames = { "Points of Interest", "Addresses", "Trails", "User Data", "Online Listings", "Adventures", string.Empty };

	/// <summary>The name the find engine gives a search type.</summary>
	internal static string GetSearchTypeName(bc.SearchType_t aArg1)
	{
		return sSearchTypeNames[(int)aArg1];
	}

	/// <summary>The language picked for the program (as kept); none picked, the user interface culture's.</summary>
	internal static string GetSelectedLanguage()
	{
		return EngineStandIn_t.Answer<string>("SelectedLanguage", null) ?? System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
	}

	internal static unsafe void* GetSettings()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("Settings", null);
	}

	internal static System.Collections.IEnumerable GetSortedActiveMapProductTagCollection()
	{
		return EngineStandIn_t.Answer<System.Collections.IEnumerable>("SortedActiveMapProductTagCollection", null) ?? new bc.MapProductTag_t[0];
	}

	internal static unsafe Standard.NativeString* GetStringPointer(App.Core.StringHolder* aArg1)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("StringPointer", (IntPtr)aArg1);
	}

	internal static unsafe map.SubselectionIntf_t* GetSubselection()
	{
		return (map.SubselectionIntf_t*)EngineStandIn_t.Answer<IntPtr>("Subselection", null);
	}

	internal static unsafe string GetTemperatureText(Database.Trackpoint_t* aTrackpoint)
	{
		return EngineStandIn_t.Answer<string>("TemperatureText", (IntPtr)aTrackpoint);
	}

	internal static unsafe Standard.NativeString* GetTimeZoneId(win.NativeTimeZoneKey* aArg1)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("TimeZoneId", (IntPtr)aArg1);
	}

	internal static unsafe void* GetTrackPointListNarrative()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("TrackPointListNarrative", null);
	}

	internal static bc.TrialVersion_t GetTrialVersion()
	{
		return bc.TrialVersion_t.Instance;
	}

	internal static unsafe uint* GetUnitIdPointer(App.Core.UnitIdHolder* aArg1)
	{
		return (uint*)EngineStandIn_t.Answer<IntPtr>("UnitIdPointer", (IntPtr)aArg1);
	}

	internal static unsafe int* GetUnitIdValue(App.Core.UniqueDeviceId_t* aArg1)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("UnitIdValue", (IntPtr)aArg1);
	}

	internal static unsafe sql.DBManager_t* GetUserDBManager()
	{
		return (sql.DBManager_t*)EngineStandIn_t.Answer<IntPtr>("UserDBManager", null);
	}

	internal static unsafe bc.WaypointFactory_t* GetWaypointFactory()
	{
		return (bc.WaypointFactory_t*)EngineStandIn_t.Answer<IntPtr>("WaypointFactory", null);
	}

	internal static unsafe gdb.WaypointId_t* GetWaypointId(App.Core.WaypointHandleBase* aArg1)
	{
		return (gdb.WaypointId_t*)EngineStandIn_t.Answer<IntPtr>("WaypointId", (IntPtr)aArg1);
	}

	internal static bool HandleMissingMethodException(System.MissingMethodException aMissingMethodException)
	{
		return EngineStandIn_t.Answer<bool>("HandleMissingMethodException", aMissingMethodException);
	}

	internal static unsafe bool HasAcceptableElevation(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("AcceptableElevation", (IntPtr)aTrack);
	}

	internal static unsafe bool HasCadence(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Cadence", (IntPtr)aTrack);
	}

	internal static unsafe bool HasDepth(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Depth", (IntPtr)aTrack);
	}

	internal static bool HasEditableUserData(bc.DorlerenMtpDevice_t aArg1)
	{
		return EngineStandIn_t.Answer<bool>("EditableUserData", aArg1);
	}

	internal static bool HasHeader(bc.TrackPointsList_t aArg1, System.Drawing.Point aClientMousePosition)
	{
		return IsOverListHeader(aArg1, aClientMousePosition);
	}

	/// <summary>
	/// Whether the screen point is over the list's column header: the band across a details list
	/// above its first shown row (without rows, as high as the header Mono draws: the font's and 5).
	/// </summary>
	private static bool IsOverListHeader(System.Windows.Forms.ListView aList, System.Drawing.Point aScreenPoint)
	{
		System.Drawing.Point vAt = aList.PointToClient(aScreenPoint);
		if (aList.View != System.Windows.Forms.View.Details || aList.HeaderStyle == System.Windows.Forms.ColumnHeaderStyle.None || vAt.X < 0 || vAt.X >= aList.ClientSize.Width || vAt.Y < 0)
		{
			return false;
		}
		return vAt.Y < (aList.Items.Count > 0 && aList.TopItem != null ? aList.GetItemRect(aList.TopItem.Index).Top : aList.Font.Height + 5);
	}

	internal static unsafe bool HasHeartrate(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Heartrate", (IntPtr)aTrack);
	}

	internal static unsafe bool HasPower(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Power", (IntPtr)aTrack);
	}

	internal static unsafe bool HasSpeed(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Speed", (IntPtr)aTrack);
	}

	internal static unsafe bool HasTemperature(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("Temperature", (IntPtr)aTrack);
	}

	internal static unsafe void HideAreaAvoidancesLayer(void* aArg1, int aProfileId)
	{
		EngineStandIn_t.Keep("HideAreaAvoidancesLayer", (IntPtr)aArg1, new object[] { aProfileId });
	}

	internal static void ImportMedia(bc.ImportControllerIntf_t aImportController, System.Windows.Forms.IWin32Window aParentWindow)
	{
		EngineStandIn_t.Keep("ImportMedia", aImportController, new object[] { aParentWindow });
	}

	internal static unsafe void IncrementRefCount(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("IncrementRefCount", (IntPtr)aArg1, null);
	}

	internal static unsafe void IncrementReference(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("IncrementReference", (IntPtr)aArg1, null);
	}

	internal static unsafe void InitializeAdventureManager(bc.AdventureManagerImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("InitializeAdventureManager", (IntPtr)aImpl, null);
	}

	/// <summary>
	/// The native crash handler: Mono hands an exception that a window's handler lets out to
	/// Application.ThreadException instead of letting it leave Application.Run, so it takes the
	/// fatal path there, and the program's message loop ends as the exception would have ended it.
	/// </summary>
	internal static void InitializeCrashHandling()
	{
		System.Windows.Forms.Application.ThreadException += HandleThreadException;
	}

	internal static void HandleThreadException(object aSender, System.Threading.ThreadExceptionEventArgs aArgs)
	{
		ReportFatalException(aArgs.Exception);
		System.Windows.Forms.Application.ExitThread();
	}

	/// <summary>The native error logging starts with AppLifeCycle's start (analytics).</summary>
	internal static void InitializeErrorLogging()
	{
		AppLifeCycle.Errors.Startup();
	}

	internal static void InitializeFlowPanel(System.Windows.Forms.FlowLayoutPanel aFlowPanel)
	{
		EngineStandIn_t.Keep("InitializeFlowPanel", aFlowPanel, null);
	}

	internal static unsafe void InitializeFolderDatabase(bc.FolderDatabaseImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("InitializeFolderDatabase", (IntPtr)aImpl, null);
	}

	internal static unsafe void InitializePhotoWaypoint(void* aArg1, gdb.WaypointId_t* aId, gdb.Waypoint_t* aWaypoint, geo.Position_t* aPosition, App.Core.DoubleValue* aElevation, Standard.NativeString* aPhotoLocation, bc.DataStore_t* aDataStore)
	{
		EngineStandIn_t.Keep("InitializePhotoWaypoint", (IntPtr)aArg1, new object[] { (IntPtr)aId, (IntPtr)aWaypoint, (IntPtr)aPosition, (IntPtr)aElevation, (IntPtr)aPhotoLocation, (IntPtr)aDataStore });
	}

	internal static unsafe void InitializeStorage(Standard.VectorBase* aArg1, Standard.ClyBuffer* aArg2)
	{
		EngineStandIn_t.Keep("InitializeStorage", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static void InstallMaps()
	{
		EngineStandIn_t.Keep("InstallMaps", null, null);
	}

	internal static string InstallMapsActionString()
	{
		return EngineStandIn_t.Answer<string>("InstallMapsActionString", null);
	}

	internal static bool InstallMapsVisible()
	{
		return EngineStandIn_t.Answer<bool>("InstallMapsVisible", null);
	}

	internal static unsafe void InvalidateMapDisplayLayer(map.GdbDisplayLayer_t* aArg1)
	{
		EngineStandIn_t.Keep("InvalidateMapDisplayLayer", (IntPtr)aArg1, null);
	}

	internal static void InvalidateRubberBandView(int aArg1)
	{
		EngineStandIn_t.Keep("InvalidateRubberBandView", aArg1, null);
	}

	internal static unsafe void InvalidateToolDisplayLayer(map.ToolDisplayLayer_t* aLayer)
	{
		EngineStandIn_t.Keep("InvalidateToolDisplayLayer", (IntPtr)aLayer, null);
	}

	internal static bool IsColumnHeaderHit(bc.RouteDirectionsList_t aArg1, System.Drawing.Point aArg2)
	{
		return IsOverListHeader(aArg1, aArg2);
	}

	internal static unsafe bool IsCreatingYelpQueryTask(fnd.Manager_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("CreatingYelpQueryTask", (IntPtr)aArg1);
	}

	internal static bool IsCurrentUiCulture(System.Globalization.CultureInfo aArg1)
	{
		// The program's language is the culture or a more specific one of it.
		for (System.Globalization.CultureInfo vCulture = System.Globalization.CultureInfo.CurrentUICulture; !vCulture.Equals(System.Globalization.CultureInfo.InvariantCulture); vCulture = vCulture.Parent)
		{
			if (vCulture.Equals(aArg1))
			{
				return true;
			}
		}
		return false;
	}

	internal static unsafe bool IsCustomTrackAttribute(gdb.Track_t* aTrack)
	{
		return EngineStandIn_t.Answer<bool>("CustomTrackAttribute", (IntPtr)aTrack);
	}

	/// <summary>The database keeps no waypoint, route or track (the user-data store's tables).</summary>
	internal static unsafe bool IsDatabaseEmpty(gdb.Database_t* aArg1)
	{
		foreach (string vTable in UserTables)
		{
			if (UserTable(vTable, aArg1).Count > 0)
			{
				return false;
			}
		}
		return true;
	}

	internal static bool IsInHeaderRegion(bc.BaseStationContactsList_t aArg1, System.Drawing.Point aLCurrentPos)
	{
		return IsOverListHeader(aArg1, aLCurrentPos);
	}

	internal static bool IsMapMoving(object aArg1)
	{
		return EngineStandIn_t.Answer<bool>("MapMoving", aArg1);
	}

	internal static bool IsMapViewClick(bs.RightClickData_t aRightClickData_t, bc.MapViewIntf_t aMapViewIntf_t)
	{
		return EngineStandIn_t.Answer<bool>("MapViewClick", aRightClickData_t);
	}

	internal static unsafe bool IsOneDimensional(gdb.Track_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("OneDimensional", (IntPtr)aArg1);
	}

	internal static bool IsOverColumnHeader(bc.RouteStopsListCtrl_t aArg1, System.Drawing.Point aMousePosition)
	{
		return IsOverListHeader(aArg1, aMousePosition);
	}

	internal static unsafe bool IsOverlayUnlockedForUnit(gdb.JnxOverlayData_t* aOverlay, uint aArg2)
	{
		return EngineStandIn_t.Answer<bool>("OverlayUnlockedForUnit", (IntPtr)aOverlay);
	}

	internal static unsafe bool IsPhotoWaypointType(void* aArg1)
	{
		// The waypoint id's type (WaypointTag_t): 14 is a geotagged photo.
		return aArg1 != null && *(int*)aArg1 == 14;
	}

	internal static unsafe bool IsPoiWaypointType(gdb.WaypointType_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("PoiWaypointType", (IntPtr)aArg1);
	}

	internal static unsafe bool IsProductSupported(void* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("ProductSupported", (IntPtr)aArg1);
	}

	internal static unsafe int* IsPurgeRunning(win.ProfileStatus* aArg1)
	{
		return (int*)EmptyBlock("PurgeRunning", (IntPtr)aArg1, 4u);
	}

	internal static unsafe bool IsReceiveQueueBusy(bc.SyncTransfer_t* aTransfer)
	{
		return EngineStandIn_t.Answer<bool>("ReceiveQueueBusy", (IntPtr)aTransfer);
	}

	internal static bool IsRecentTripsAllowed()
	{
		return EngineStandIn_t.Answer<bool>("RecentTripsAllowed", null);
	}

	internal static unsafe bool IsRestrictedProduct(tdb.Product_t* aProduct)
	{
		return EngineStandIn_t.Answer<bool>("RestrictedProduct", (IntPtr)aProduct);
	}

	internal static unsafe bool IsSendQueueBusy(bc.SyncTransfer_t* aTransfer)
	{
		return EngineStandIn_t.Answer<bool>("SendQueueBusy", (IntPtr)aTransfer);
	}

	internal static unsafe bool IsTruckOrRVVehicle(gdb.RoutePreferencesIntf_t* aPreferences)
	{
		return EngineStandIn_t.Answer<bool>("TruckOrRVVehicle", (IntPtr)aPreferences);
	}

	internal static void LaunchURL(string aLocation)
	{
		EngineStandIn_t.Keep("LaunchURL", aLocation, null);
	}

	internal static void LaunchUrl(string aLinkUrl)
	{
		EngineStandIn_t.Keep("LaunchUrl", aLinkUrl, null);
	}

	internal static unsafe void LoadInitialProduct(bc.MapDisplayCollectionImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("LoadInitialProduct", (IntPtr)aImpl, null);
	}

	internal static unsafe void LoadParagraphText(PagingTextBox_t aPanel, uint aTextId, mpl.Map_t* aMap)
	{
		EngineStandIn_t.Keep("LoadParagraphText", aPanel, new object[] { aTextId, (IntPtr)aMap });
	}

	internal static unsafe System.Drawing.Image LoadPhotoImage(uint aArg1, mpl.Map_t* aMap)
	{
		EngineStandIn_t.Keep("LoadPhotoImage", aArg1, new object[] { (IntPtr)aMap });
		return default(System.Drawing.Image);
	}

	internal static LoginGuiController_t LoginGuiController()
	{
		return LoginGuiController_t.Instance;
	}

	internal static unsafe bool MapLayerExists(void* aArg1, int aProfileId)
	{
		EngineStandIn_t.Keep("MapLayerExists", (IntPtr)aArg1, new object[] { aProfileId });
		return default(bool);
	}

	/// <summary>The LCID the map gives for aLCID (kept as "LcidMap"); one the map does not name stays as it is.</summary>
	internal static unsafe ushort MapLcid(void* aMap, ushort aLCID)
	{
		ushort vMapped = EngineStandIn_t.Answer<ushort>("LcidMap", aLCID);
		return vMapped != 0 ? vMapped : aLCID;
	}

	internal static unsafe void MapReadError(bc.MapDisplayCollectionImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("MapReadError", (IntPtr)aImpl, null);
	}

	internal static unsafe bool MapViewShouldBeDisplayed(MapDisplay.DisplayCollection_t* aArg1, MapDisplay.MapViewType_t aMapViewType)
	{
		EngineStandIn_t.Keep("MapViewShouldBeDisplayed", (IntPtr)aArg1, new object[] { aMapViewType });
		return default(bool);
	}

	internal static unsafe Standard.NativeString* GetOptionalNativeStringValue(App.Core.kp* aArg1)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("GetOptionalNativeStringValue", (IntPtr)aArg1);
	}

	internal static unsafe void CopyOptionalString(App.Core.kp* aArg1, App.Core.kp* aArg2)
	{
		EngineStandIn_t.Keep("CopyOptionalString", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void DestroyWaypointId(gdb.WaypointId_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyWaypointId", (IntPtr)aArg1, null);
	}

	internal static unsafe int* GetCurrentActivityProfileId(win.ProfileStatus* aArg1)
	{
		return (int*)EmptyBlock("GetCurrentActivityProfileId", (IntPtr)aArg1, 4u);
	}

	internal static unsafe int* GetCurrentActivityProfileId(win.ps* aArg1)
	{
		return GetCurrentActivityProfileId((win.ProfileStatus*)aArg1);
	}

	/// <summary>The optional's value, which it holds first (its flag byte follows at 4).</summary>
	internal static unsafe int* mni(App.Core.qc* aArg1)
	{
		return (int*)aArg1;
	}

	internal static unsafe void DestroyNativeRefHandle(App.Core.NativeRefHandle* aTarget)
	{
		EngineStandIn_t.Keep("DestroyNativeRefHandle", (IntPtr)aTarget, null);
	}

	internal static unsafe void mom(App.Core.UnlockHolder* aArg1)
	{
		EngineStandIn_t.Keep("mom", (IntPtr)aArg1, null);
	}

	internal static unsafe void MoveCell(App.Core.NativeCell* aArg1, App.Core.NativeCell* aArg2)
	{
		EngineStandIn_t.Keep("MoveCell", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe gdb.JnxDeviceUnlock_t* mpf(gdb.JnxDeviceUnlock_t* aMemory, gdb.JnxDeviceUnlock_t* aValue)
	{
		EngineStandIn_t.Keep("mpf", (IntPtr)aMemory, new object[] { (IntPtr)aValue });
		return aMemory;
	}

	internal static unsafe void DestroyWildcardPtr(App.Core.tk* aArg1)
	{
		EngineStandIn_t.Keep("DestroyWildcardPtr", (IntPtr)aArg1, null);
	}

	internal static unsafe void mrd(Standard.os* aTPtr)
	{
		EngineStandIn_t.Keep("mrd", (IntPtr)aTPtr, null);
	}

	internal static unsafe int AllocateListHeadNode(Standard.vo* aArg1)
	{
		return EngineStandIn_t.Answer<int>("AllocateListHeadNode", (IntPtr)aArg1);
	}

	internal static unsafe int AllocateSetHeadNode(Standard.vp* aArg1)
	{
		return EngineStandIn_t.Answer<int>("AllocateSetHeadNode", (IntPtr)aArg1);
	}

	internal static unsafe int AllocateMapHeadNode(Standard.vq* aArg1)
	{
		return EngineStandIn_t.Answer<int>("AllocateMapHeadNode", (IntPtr)aArg1);
	}

	internal static unsafe int AllocateDequeHeadNode(Standard.va* aArg1)
	{
		return EngineStandIn_t.Answer<int>("AllocateDequeHeadNode", (IntPtr)aArg1);
	}

	internal static unsafe int AllocateTreeHeadNode(Standard.wo* aArg1)
	{
		return EngineStandIn_t.Answer<int>("AllocateTreeHeadNode", (IntPtr)aArg1);
	}

	internal static unsafe void DestroyUniqueDeviceId(win.UniqueDeviceId_t* aA)
	{
		EngineStandIn_t.Keep("DestroyUniqueDeviceId", (IntPtr)aA, null);
	}

	internal static void muz(System.Windows.Forms.ComboBox aServiceComboBox, System.Windows.Forms.AutoSizeMode aArg2)
	{
		EngineStandIn_t.Keep("muz", aServiceComboBox, new object[] { aArg2 });
	}

	internal static void muz(System.Windows.Forms.ColumnHeader aColumn, System.Windows.Forms.AutoSizeMode aArg2)
	{
		EngineStandIn_t.Keep("muz", aColumn, new object[] { aArg2 });
	}

	internal static unsafe int AllocateDequeBaseHeadNode(Standard.wy* aA)
	{
		return EngineStandIn_t.Answer<int>("AllocateDequeBaseHeadNode", (IntPtr)aA);
	}

	internal static unsafe uint* GetOptionalUIntValue(App.Core.lr* aAv)
	{
		return (uint*)EngineStandIn_t.Answer<IntPtr>("GetOptionalUIntValue", (IntPtr)aAv);
	}

	internal static int GetComboBoxSelectedIndex(System.Windows.Forms.ComboBox aComboBox)
	{
		return EngineStandIn_t.Answer<int>("GetComboBoxSelectedIndex", aComboBox);
	}

	internal static unsafe void DestroyRouteId(gdb.RouteId_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyRouteId", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyTrackId(gdb.TrackId_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyTrackId", (IntPtr)aArg1, null);
	}

	internal static unsafe void CopyMultipartFormPost(Standard.aiw* aArg1, Standard.aiw* aArg2)
	{
		EngineStandIn_t.Keep("CopyMultipartFormPost", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void ClearKmlDestinations(Standard.aiz* aArg1)
	{
		EngineStandIn_t.Keep("ClearKmlDestinations", (IntPtr)aArg1, null);
	}

	internal static unsafe void ClearJnxDestinations(Standard.aja* aArg1)
	{
		EngineStandIn_t.Keep("ClearJnxDestinations", (IntPtr)aArg1, null);
	}

	internal static unsafe void ClearKmlDownloadsRemaining(Standard.ajb* aArg1)
	{
		EngineStandIn_t.Keep("ClearKmlDownloadsRemaining", (IntPtr)aArg1, null);
	}

	internal static unsafe void ClearJnxDownloadsRemaining(Standard.ajc* aArg1)
	{
		EngineStandIn_t.Keep("ClearJnxDownloadsRemaining", (IntPtr)aArg1, null);
	}

	internal static unsafe void DestroyDownload(net.Download_t* aCurrent)
	{
		EngineStandIn_t.Keep("DestroyDownload", (IntPtr)aCurrent, null);
	}

	internal static unsafe void NoOpDisplayGroupHandler(bc.ListTag_t aArg1, Database.Database_t* aData)
	{
		EngineStandIn_t.Keep("NoOpDisplayGroupHandler", aArg1, new object[] { (IntPtr)aData });
	}

	internal static unsafe void NotifyAllCollectionsChanged(bc.SelectionImpl_t* aArg1, Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
	{
		EngineStandIn_t.Keep("NotifyAllCollectionsChanged", (IntPtr)aArg1, new object[] { (IntPtr)aWpts, (IntPtr)aRtes, (IntPtr)aTrks, (IntPtr)aKovls, (IntPtr)aJovls, (IntPtr)aGovls });
	}

	internal static unsafe void NotifyDeviceChanged(gdb.Database_t* aDatabase, bc.DataDevice_t aCurrentDevice, bool aArg3)
	{
		EngineStandIn_t.Keep("NotifyDeviceChanged", (IntPtr)aDatabase, new object[] { aCurrentDevice, aArg3 });
	}

	internal static unsafe void NotifyJnxOverlayDataErase(bc.SelectionImpl_t* aArg1, gdb.JnxOverlayDataId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifyJnxOverlayDataErase", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifyJnxOverlayDataKeyReplace(bc.SelectionImpl_t* aArg1, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifyJnxOverlayDataKeyReplace", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifyJnxOverlayDataReset(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifyJnxOverlayDataReset", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifyKmlOverlayDataErase(bc.SelectionImpl_t* aArg1, gdb.KmlOverlayDataId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifyKmlOverlayDataErase", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifyKmlOverlayDataKeyReplace(bc.SelectionImpl_t* aArg1, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifyKmlOverlayDataKeyReplace", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifyKmlOverlayDataReset(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifyKmlOverlayDataReset", (IntPtr)aArg1, null);
	}

	internal static void npk(uint aArg1)
	{
		EngineStandIn_t.Keep("npk", aArg1, null);
	}

	internal static unsafe void npk(void* aBlock)
	{
		npk((uint)aBlock);
	}

	internal static unsafe bool HasOptionalDoubleValue(App.Core.yx* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("HasOptionalDoubleValue", (IntPtr)aArg1);
	}

	internal static unsafe double* GetOptionalDoubleValue(App.Core.yx* aArg1)
	{
		return (double*)EngineStandIn_t.Answer<IntPtr>("GetOptionalDoubleValue", (IntPtr)aArg1);
	}

	internal static unsafe void CommitBoolSettingSlot(win.BoolSettingSlot* aPtr)
	{
		EngineStandIn_t.Keep("CommitBoolSettingSlot", (IntPtr)aPtr, null);
	}

	internal static unsafe void CommitIntSettingSlot(win.IntSettingSlot* aPtr5)
	{
		EngineStandIn_t.Keep("CommitIntSettingSlot", (IntPtr)aPtr5, null);
	}

	/// <summary>The int stored at the address (a device entry's unit id).</summary>
	internal static unsafe int* nqs(int aAddress)
	{
		return (int*)aAddress;
	}

	internal static unsafe void nxf(Standard.aeg* aArg1)
	{
		EngineStandIn_t.Keep("nxf", (IntPtr)aArg1, null);
	}

	internal static unsafe int* nya(win.pr* aPtr)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("nya", (IntPtr)aPtr);
	}

	internal static unsafe void CopyNativeVector(Standard.NativeVector* aTarget, Standard.NativeVector* aSource)
	{
		EngineStandIn_t.Keep("CopyNativeVector", (IntPtr)aTarget, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void DestroyNativeVector(Standard.NativeVector* aA)
	{
		EngineStandIn_t.Keep("DestroyNativeVector", (IntPtr)aA, null);
	}

	/// <summary>
	/// Always false, even for a vector compared with itself, which a real equality test reports as
	/// equal.
	/// </summary>
	internal static unsafe bool AreNativeVectorsEqual(Standard.NativeVector* aArg1, Standard.NativeVector* aArg2)
	{
		EngineStandIn_t.Keep("AreNativeVectorsEqual", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
		return default(bool);
	}

	internal static unsafe void CopyDisplayFeature(MapDisplay.DisplayFeature_t* aTarget, MapDisplay.DisplayFeature_t* aSource)
	{
		EngineStandIn_t.Keep("CopyDisplayFeature", (IntPtr)aTarget, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void nyv(Standard.apl* aA, Standard.wu aFirst1, Standard.wu aLast1, Standard.wu aFirst2, Standard.wu aLast2, Standard.apl aDest, Standard.SamplePredicate aPred)
	{
		EngineStandIn_t.Keep("nyv", (IntPtr)aA, new object[] { aFirst1, aLast1, aFirst2, aLast2, aDest, aPred });
	}

	internal static unsafe gdb.RoutePreferences_t* ConstructRoutePreferencesCopy(gdb.RoutePreferences_t* aPtr, gdb.RoutePreferences_t* aValue)
	{
		EngineStandIn_t.Keep("ConstructRoutePreferencesCopy", (IntPtr)aPtr, new object[] { (IntPtr)aValue });
		return aPtr;
	}

	/// <summary>The profile's image: the display image picked for it, else a blank 16x16 placeholder (a frame), each kept by its file.</summary>
	internal static System.Drawing.Image LoadProfileImage(int aProfileId)
	{
		object[] vDetails = EngineStandIn_t.Answer<object[]>("ActivityProfileDetails", aProfileId);
		string vPath = vDetails != null && System.IO.File.Exists((string)vDetails[1]) ? (string)vDetails[1] : string.Empty;
		System.Drawing.Image vImage = EngineStandIn_t.Answer<System.Drawing.Image>("LoadProfileImage", vPath);
		if (vImage == null)
		{
			vImage = vPath.Length > 0 ? System.Drawing.Image.FromFile(vPath) : new System.Drawing.Bitmap(16, 16);
			if (vPath.Length == 0)
			{
				using (System.Drawing.Graphics vGraphics = System.Drawing.Graphics.FromImage(vImage))
				{
					vGraphics.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, 15, 15);
				}
			}
			EngineStandIn_t.Keep("LoadProfileImage", vPath, vImage);
		}
		return vImage;
	}

	internal static System.Drawing.Image LoadProfileBadge(int aProfileId)
	{
		return EngineStandIn_t.Answer<System.Drawing.Image>("LoadProfileBadge", aProfileId);
	}

	internal static System.Windows.Forms.ToolStripItem CreateEditMenuItem(System.EventHandler aEditEventHandler)
	{
		return EngineStandIn_t.Answer<System.Windows.Forms.ToolStripItem>("CreateEditMenuItem", aEditEventHandler);
	}

	internal static System.Windows.Forms.ToolStripItem CreateActivityMenuItem(System.EventHandler aActivityEventHandler)
	{
		return EngineStandIn_t.Answer<System.Windows.Forms.ToolStripItem>("CreateActivityMenuItem", aActivityEventHandler);
	}

	internal static int GetInitialActivityProfileId()
	{
		return EngineStandIn_t.Answer<int>("GetInitialActivityProfileId", null);
	}

	internal static unsafe int obw(Standard.aqe* aArg1)
	{
		return EngineStandIn_t.Answer<int>("obw", (IntPtr)aArg1);
	}

	internal static unsafe void ocn(App.Core.NativeHandle5* aFirsta)
	{
		EngineStandIn_t.Keep("ocn", (IntPtr)aFirsta, null);
	}

	internal static unsafe adv.Adventure_t* GetDataStoreAdventure(bc.AdventureDataStore_t* aA)
	{
		return (adv.Adventure_t*)EngineStandIn_t.Answer<IntPtr>("GetDataStoreAdventure", (IntPtr)aA);
	}

	internal static unsafe void DestroyNativeBufferRange(Standard.NativeBufferRange* aPtr)
	{
		EngineStandIn_t.Keep("DestroyNativeBufferRange", (IntPtr)aPtr, null);
	}

	internal static unsafe void ofa(Standard.ui* aA, Standard.arb* aB, bool aArg3, gdx.Capability_t* aVal, object aEnq)
	{
		EngineStandIn_t.Keep("ofa", (IntPtr)aA, new object[] { (IntPtr)aB, aArg3, (IntPtr)aVal, aEnq });
	}

	internal static unsafe void ofl(Standard.arl* aPtr2, uint aArg2)
	{
		EngineStandIn_t.Keep("ofl", (IntPtr)aPtr2, new object[] { aArg2 });
	}

	internal static unsafe void ReserveStringVector(Standard.ju* aA, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveStringVector", (IntPtr)aA, new object[] { aArg2 });
	}

	internal static unsafe void DestroyThumbnailContents(gdb.Thumbnail_t* aThumbnail_t)
	{
		EngineStandIn_t.Keep("DestroyThumbnailContents", (IntPtr)aThumbnail_t, null);
	}

	internal static unsafe void* GetOptionalPositionValue(App.Core.AnchorData* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("GetOptionalPositionValue", (IntPtr)aArg1);
	}

	internal static unsafe void oka(boost.multi_index.detail.WaypointIndex* aIndex, boost.multi_index.detail.abn* aX)
	{
		EngineStandIn_t.Keep("oka", (IntPtr)aIndex, new object[] { (IntPtr)aX });
	}

	internal static unsafe boost.multi_index.detail.abn* okb(boost.multi_index.detail.abo* aArg1, gdb.WaypointId_t* aV, boost.multi_index.detail.abz* aArg3)
	{
		EngineStandIn_t.Keep("okb", (IntPtr)aArg1, new object[] { (IntPtr)aV, (IntPtr)aArg3 });
		return default(boost.multi_index.detail.abn*);
	}

	/// <summary>The display group AddAdventure made for the adventure with this id.</summary>
	internal static unsafe bc.Adventure_t FindAdventureDisplayGroup(bc.AdventureManagerImpl_t* aManager, Standard.NativeOverlayId* aId)
	{
		return EngineStandIn_t.Answer<bc.Adventure_t>("Adventure:" + ToManagedString(aId), (IntPtr)aManager);
	}

	internal static unsafe void EraseAdventureManagerEntry(Standard.ate* aArg1, Standard.NativeOverlayId* aId)
	{
		EngineStandIn_t.Keep("EraseAdventureManagerEntry", (IntPtr)aArg1, new object[] { (IntPtr)aId });
	}

	internal static unsafe int onc(Standard.atr* aArg1)
	{
		return EngineStandIn_t.Answer<int>("onc", (IntPtr)aArg1);
	}

	internal static unsafe void DestroyWaypointIdList(Standard.WaypointIdList* aList)
	{
		EngineStandIn_t.Keep("DestroyWaypointIdList", (IntPtr)aList, null);
	}

	internal static string GetAdventureWebFolder()
	{
		return EngineStandIn_t.Answer<string>("GetAdventureWebFolder", null);
	}

	/// <summary>
	/// A Notes tab link (View Link, a double-click) is handed on as a link's Open hands it
	/// (OpenLink). A missing file is handed to none: the tab shows its link greyed, which is how it
	/// reports one.
	/// </summary>
	internal static void OpenFileLink(string aArg1)
	{
		OpenLink(aArg1);
	}

	/// <summary>
	/// A link that can be opened, an address that parses (ParseLinkUri) or a file or folder that is
	/// there, is handed on as OpenUrl hands an address on; whether it could be opened.
	/// </summary>
	internal static bool OpenLink(string aLLinkData)
	{
		System.Uri vUri = ParseLinkUri(aLLinkData);
		string vText = (aLLinkData ?? string.Empty).Trim();
		bool vOpens = System.IO.File.Exists(vText) || System.IO.Directory.Exists(vText) || (vUri != null && (!vUri.IsFile || System.IO.File.Exists(vUri.LocalPath) || System.IO.Directory.Exists(vUri.LocalPath)));
		if (vOpens)
		{
			OpenUrl(vText);
		}
		return vOpens;
	}

	/// <summary>No browser here: the address is kept as handed on.</summary>
	internal static void OpenUrl(string aArg1)
	{
		EngineStandIn_t.Keep("OpenUrl", aArg1, true);
	}

	internal static string GetFallbackWaypointImagePath()
	{
		return EngineStandIn_t.Answer<string>("GetFallbackWaypointImagePath", null);
	}

	internal static void SaveResourceFile(System.Resources.ResourceManager aResManager, string aOutDir, string aResName)
	{
		EngineStandIn_t.Keep("SaveResourceFile", aResManager, new object[] { aOutDir, aResName });
	}

	internal static unsafe void DestroyAirportInfo(gcs.AirportInfo_t* aInfo)
	{
		EngineStandIn_t.Keep("DestroyAirportInfo", (IntPtr)aInfo, null);
	}

	internal static unsafe uint OverlayFactoryAreaCreditCost(gcs.OverlayFactory_t* aArg1, void* aArg2)
	{
		EngineStandIn_t.Keep("OverlayFactoryAreaCreditCost", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
		return default(uint);
	}

	internal static unsafe void OverlayFactoryCancelDownload(gcs.OverlayFactory_t* aArg1)
	{
		EngineStandIn_t.Keep("OverlayFactoryCancelDownload", (IntPtr)aArg1, null);
	}

	internal static unsafe void OverlayFactoryEndSession(gcs.OverlayFactory_t* aArg1)
	{
		EngineStandIn_t.Keep("OverlayFactoryEndSession", (IntPtr)aArg1, null);
	}

	internal static unsafe Standard.ProviderResolutionOptionVector* OverlayFactoryProviderResolutionOptions(gcs.OverlayFactory_t* aArg1)
	{
		return (Standard.ProviderResolutionOptionVector*)EngineStandIn_t.Answer<IntPtr>("OverlayFactoryProviderResolutionOptions", (IntPtr)aArg1);
	}

	internal static unsafe Standard.ProviderVector* OverlayFactoryProviders(gcs.OverlayFactory_t* aArg1)
	{
		return (Standard.ProviderVector*)EngineStandIn_t.Answer<IntPtr>("OverlayFactoryProviders", (IntPtr)aArg1);
	}

	internal static unsafe uint OverlayFactoryRemainingALaCarteSqKm(gcs.OverlayFactory_t* aArg1)
	{
		return EngineStandIn_t.Answer<uint>("OverlayFactoryRemainingALaCarteSqKm", (IntPtr)aArg1);
	}

	internal static unsafe bool OverlayFactoryRequestSubscriptionStatus(gcs.OverlayFactory_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("OverlayFactoryRequestSubscriptionStatus", (IntPtr)aArg1);
	}

	internal static unsafe bool OverlayFactoryRequestTileMetadata(gcs.OverlayFactory_t* aArg1, geo.Region_t* aRegion)
	{
		EngineStandIn_t.Keep("OverlayFactoryRequestTileMetadata", (IntPtr)aArg1, new object[] { (IntPtr)aRegion });
		return default(bool);
	}

	internal static unsafe void OverlayFactoryRestartEdit(gcs.OverlayFactory_t* aArg1)
	{
		EngineStandIn_t.Keep("OverlayFactoryRestartEdit", (IntPtr)aArg1, null);
	}

	internal static unsafe void OverlayFactorySelectDetailLevel(gcs.OverlayFactory_t* aArg1, gcs.DetailLevel_t aDetailLevel)
	{
		EngineStandIn_t.Keep("OverlayFactorySelectDetailLevel", (IntPtr)aArg1, new object[] { aDetailLevel });
	}

	internal static unsafe void* OverlayFactorySelectedArea(gcs.OverlayFactory_t* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("OverlayFactorySelectedArea", (IntPtr)aArg1);
	}

	internal static unsafe void OverlayFactorySetProvider(gcs.OverlayFactory_t* aArg1, Standard.ProviderHandle* aProvider)
	{
		EngineStandIn_t.Keep("OverlayFactorySetProvider", (IntPtr)aArg1, new object[] { (IntPtr)aProvider });
	}

	internal static unsafe void OverlayFactorySetProviderResolutionOption(gcs.OverlayFactory_t* aArg1, Standard.ProviderResolutionOptionHandle* aProviderResolutionInfo)
	{
		EngineStandIn_t.Keep("OverlayFactorySetProviderResolutionOption", (IntPtr)aArg1, new object[] { (IntPtr)aProviderResolutionInfo });
	}

	/// <summary>No subscription service here: the account never has an active subscription.</summary>
	internal static unsafe gcs.SubscriptionStatus_t OverlayFactorySubscriptionStatus(gcs.OverlayFactory_t* aArg1)
	{
		return gcs.SubscriptionStatus_t.INACTIVE;
	}

	internal static unsafe gcs.SubscriptionType_t OverlayFactorySubscriptionType(gcs.OverlayFactory_t* aArg1)
	{
		return gcs.SubscriptionType_t.NONE;
	}

	/// <summary>The text as a link: an absolute address or path, or a web address without its scheme; otherwise none.</summary>
	internal static System.Uri ParseLinkUri(string aURLData)
	{
		System.Uri vUri;
		string vText = (aURLData ?? string.Empty).Trim();
		if (System.Uri.TryCreate(vText, System.UriKind.Absolute, out vUri) || (vText.Contains(".") && vText.IndexOfAny(new[] { ' ', '\t' }) < 0 && System.Uri.TryCreate("http://" + vText, System.UriKind.Absolute, out vUri)))
		{
			return vUri;
		}
		return null;
	}

	internal static bool PasteTrackpointsToActiveTrack_Enabled()
	{
		return ClipboardTrackPoints(new System.Collections.Generic.List<long>(), new System.Collections.Generic.List<DateTime>());
	}

	internal static unsafe void* pfl(App.Core.lz* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("pfl", (IntPtr)aArg1);
	}

	internal static bool pjh()
	{
		return EngineStandIn_t.Answer<bool>("pjh", null);
	}

	internal static unsafe void pkh(gdb.JnxDeviceUnlock_t* aArg1, gdb.JnxDeviceUnlock_t* aValue)
	{
		EngineStandIn_t.Keep("pkh", (IntPtr)aArg1, new object[] { (IntPtr)aValue });
	}

	internal static unsafe void pmb(Standard.ks* aPtr, Standard.ks* aA2)
	{
		EngineStandIn_t.Keep("pmb", (IntPtr)aPtr, new object[] { (IntPtr)aA2 });
	}

	internal static unsafe App.Core.yy* poh(App.Core.bbu* aArg1)
	{
		return (App.Core.yy*)EngineStandIn_t.Answer<IntPtr>("poh", (IntPtr)aArg1);
	}

	/// <summary>
	/// The library's root list (id -1, all data) is made and registered under the library's group;
	/// its group is held at 28, where AllData reads it. With no group selected yet, it is selected.
	/// The library's own lists and folders kept on disk follow.
	/// </summary>
	internal static unsafe void PopulateFolderDatabase(bc.FolderDatabaseImpl_t* aImpl)
	{
		bc.DisplayGroup_t vRoot = GetListGroup(aImpl, null);
		vRoot.SetParent(qvp().Group);
		SetDisplayGroupHandleTarget((DisplayGroupHandle*)((byte*)aImpl + 28), vRoot);
		GetDisplayGroupManager().AddDisplayGroup(vRoot, false);
		if (GetSelection().SelectedDisplayGroup() == null)
		{
			GetSelection().SelectDisplayGroup(vRoot.Id);
		}
		OpenListsFile(aImpl);
	}

	/// <summary>A list or folder record of the folder database: its name is the native string at 8.</summary>
	private static unsafe byte* NewFolderRecord(string aName)
	{
		byte* vRecord = (byte*)@new(32u);
		*(long*)vRecord = 0;
		Standard.NativeString* vName = ClearString((Standard.NativeString*)(vRecord + 8));
		fixed (char* vChars = aName ?? string.Empty)
		{
			AssignCharacters(vName, vChars, (uint)(aName ?? string.Empty).Length);
		}
		return vRecord;
	}

	/// <summary>
	/// The tag of a list (or, for aFolder, a list folder) of the folder database, made once from the
	/// entry CreateFolderList or CreateFolderListFolder kept (the root list, id -1, is "All Data"; an
	/// entry with no name is named "New List" or "New Folder"); an id with no entry has none.
	/// </summary>
	private static unsafe bc.DisplayGroup_t FolderDatabaseTag(bc.FolderDatabaseImpl_t* aSelf, int aId, bool aFolder)
	{
		System.Collections.Generic.KeyValuePair<IntPtr, int> vKey = new System.Collections.Generic.KeyValuePair<IntPtr, int>((IntPtr)aSelf, aId);
		bc.DisplayGroup_t vTag = EngineStandIn_t.Answer<bc.DisplayGroup_t>(aFolder ? "FolderTag" : "ListTag", vKey);
		object[] vEntry = EngineStandIn_t.Answer<object[]>("FolderEntry", vKey);
		if (vTag != null || (aId != -1 && (vEntry == null || (bool)vEntry[2] != aFolder)) || (aId == -1 && aFolder))
		{
			return vTag;
		}
		int* vId = &aId;
		string vName = aId == -1 ? "All Data" : (string)vEntry[1];
		byte* vRecord = NewFolderRecord(string.IsNullOrEmpty(vName) ? (aFolder ? "New Folder" : "New List") : vName);
		if (aFolder)
		{
			// A trip's folder and its hubs' folders are kept as such by the trip planner's store.
			string vKind = EngineStandIn_t.Answer<string>("TripFolderKind", vKey);
			NativeInterop.FolderDatabaseHandle vDatabase = new NativeInterop.FolderDatabaseHandle(aSelf);
			NativeInterop.IntHandle vIdHandle = new NativeInterop.IntHandle(vId);
			NativeInterop.FolderHandle vFolder = new NativeInterop.FolderHandle((gfi.Folder_t*)vRecord);
			vTag = vKind == "Trip" ? new bc.TripFolderTag_t(vDatabase, vIdHandle, vFolder) : vKind == "Hub" ? new bc.TripHubFolderTag_t(vDatabase, vIdHandle, vFolder) : new bc.ListFolderTag_t(vDatabase, vIdHandle, vFolder);
		}
		else
		{
			vTag = new bc.ListTag_t(new NativeInterop.FolderDatabaseHandle(aSelf), new NativeInterop.IntHandle(vId), new NativeInterop.ListHandle((gfi.List_t*)vRecord));
		}
		EngineStandIn_t.Keep(aFolder ? "FolderTag" : "ListTag", vKey, vTag);
		return vTag;
	}

	internal static void PopulateHighLevelProfileDropDown(NativeInterop.ToolStripDropDownButton_t aToolStripDropDown, System.EventHandler aArg2)
	{
		EngineStandIn_t.Keep("PopulateHighLevelProfileDropDown", aToolStripDropDown, new object[] { aArg2 });
	}

	/// <summary>
	/// Likewise always false for any two positions, the same one included.
	/// </summary>
	internal static unsafe bool PositionEquals(void* aArg1, geo.Position_t* aLhs)
	{
		EngineStandIn_t.Keep("PositionEquals", (IntPtr)aArg1, new object[] { (IntPtr)aLhs });
		return default(bool);
	}

	internal static unsafe void AssignContactInfoList(Standard.bbt* aArg1, Standard.bbt* aContactInfos)
	{
		EngineStandIn_t.Keep("AssignContactInfoList", (IntPtr)aArg1, new object[] { (IntPtr)aContactInfos });
	}

	internal static unsafe int* GetOptionalDisplayModeValue(App.Core.bbz* aArg1)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("GetOptionalDisplayModeValue", (IntPtr)aArg1);
	}

	internal static unsafe int* GetOptionalSymbolValue(App.Core.afz* aArg1)
	{
		return (int*)EngineStandIn_t.Answer<IntPtr>("GetOptionalSymbolValue", (IntPtr)aArg1);
	}

	internal static unsafe bc.BalloonManager_t pqm(bc.CallbackTimer_t* aArg1)
	{
		return EngineStandIn_t.Answer<bc.BalloonManager_t>("pqm", (IntPtr)aArg1);
	}

	internal static unsafe void PrepareMergeData(gdb.Database_t* aData)
	{
		EngineStandIn_t.Keep("PrepareMergeData", (IntPtr)aData, null);
	}

	internal static unsafe void ProcessTransferErrors(bc.GpsDataTransfer_t* aArg1)
	{
		EngineStandIn_t.Keep("ProcessTransferErrors", (IntPtr)aArg1, null);
	}

	internal static unsafe void psd(bc.CardInstall_t* aA, bc.MapDevice_t aMapDevice)
	{
		EngineStandIn_t.Keep("psd", (IntPtr)aA, new object[] { aMapDevice });
	}

	internal static unsafe void psx(Standard.bcd* aCell)
	{
		EngineStandIn_t.Keep("psx", (IntPtr)aCell, null);
	}

	internal static unsafe void puc(Standard.ju* aA, Standard.acq* aB, Standard.ds aWhere, uint aArg4, Standard.NativeString* aVal)
	{
		EngineStandIn_t.Keep("puc", (IntPtr)aA, new object[] { (IntPtr)aB, aWhere, aArg4, (IntPtr)aVal });
	}

	internal static unsafe bool pup(void* aArg1, uint aArg2)
	{
		EngineStandIn_t.Keep("pup", (IntPtr)aArg1, new object[] { aArg2 });
		return default(bool);
	}

	internal static unsafe void* pve(glo.hx* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("pve", (IntPtr)aArg1);
	}

	internal static unsafe void pvj(App.Core.NativeIntHandle* aA_0)
	{
		EngineStandIn_t.Keep("pvj", (IntPtr)aA_0, null);
	}

	internal static unsafe bool pvo(glo.hx* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("pvo", (IntPtr)aArg1);
	}

	internal static unsafe void AnchorRubberPolylineEnd(bc.RubberPolylineImpl_t* aArg1, geo.Position_t* aPosition)
	{
		EngineStandIn_t.Keep("AnchorRubberPolylineEnd", (IntPtr)aArg1, new object[] { (IntPtr)aPosition });
	}

	internal static unsafe int pys(bdv* aArg1)
	{
		return EngineStandIn_t.Answer<int>("pys", (IntPtr)aArg1);
	}

	internal static unsafe int pzu(bed* aArg1)
	{
		return EngineStandIn_t.Answer<int>("pzu", (IntPtr)aArg1);
	}

	internal static unsafe void qab(Standard.bea* aA, Standard.wv aFirst1, Standard.wv aLast1, Standard.wv aFirst2, Standard.wv aLast2, Standard.bea aDest, Standard.SamplePredicate aPred)
	{
		EngineStandIn_t.Keep("qab", (IntPtr)aA, new object[] { aFirst1, aLast1, aFirst2, aLast2, aDest, aPred });
	}

	internal static unsafe void qac(Standard.beb* aA, Standard.ww aFirst1, Standard.ww aLast1, Standard.ww aFirst2, Standard.ww aLast2, Standard.beb aDest, Standard.SamplePredicate aPred)
	{
		EngineStandIn_t.Keep("qac", (IntPtr)aA, new object[] { aFirst1, aLast1, aFirst2, aLast2, aDest, aPred });
	}

	internal static unsafe void DestroyLookAtType(gdb.KmlGroundOverlay_t.LookAtType_t* aPLookAtType)
	{
		EngineStandIn_t.Keep("DestroyLookAtType", (IntPtr)aPLookAtType, null);
	}

	internal static unsafe void DestroyKmlIcon(gdb.KmlGroundOverlay_t.Icon_t* aPIcon)
	{
		EngineStandIn_t.Keep("DestroyKmlIcon", (IntPtr)aPIcon, null);
	}

	internal static unsafe void DestroyDegreesBox(gdb.KmlGroundOverlay_t.DegreesBox_t* aPDegreesBox)
	{
		EngineStandIn_t.Keep("DestroyDegreesBox", (IntPtr)aPDegreesBox, null);
	}

	internal static unsafe bc.DataTransfer_t* ConstructDataTransfer(bc.DataTransfer_t* aPtr, bc.DorlerenMassStorageGps_t aArg2)
	{
		EngineStandIn_t.Keep("ConstructDataTransfer", (IntPtr)aPtr, new object[] { aArg2 });
		return aPtr;
	}

	internal static bool qcw(bc.DorlerenMassStorage_t aArg1)
	{
		return EngineStandIn_t.Answer<bool>("qcw", aArg1);
	}

	internal static unsafe int qdq(bgh* aArg1)
	{
		return EngineStandIn_t.Answer<int>("qdq", (IntPtr)aArg1);
	}

	internal static string[] FilterImportableFiles(string[] aFileDropValues)
	{
		return EngineStandIn_t.Answer<string[]>("FilterImportableFiles", aFileDropValues);
	}

	internal static unsafe void qgj(bhg* aA, uint aArg2)
	{
		EngineStandIn_t.Keep("qgj", (IntPtr)aA, new object[] { aArg2 });
	}

	internal static unsafe void qjn(bia* aA)
	{
		EngineStandIn_t.Keep("qjn", (IntPtr)aA, null);
	}

	internal static unsafe int qkk(bil* aArg1)
	{
		return EngineStandIn_t.Answer<int>("qkk", (IntPtr)aArg1);
	}

	internal static unsafe int qkl(bio* aArg1)
	{
		return EngineStandIn_t.Answer<int>("qkl", (IntPtr)aArg1);
	}

	internal static unsafe int qkm(biq* aArg1)
	{
		return EngineStandIn_t.Answer<int>("qkm", (IntPtr)aArg1);
	}

	internal static unsafe void DestroyStylesheet(Stylesheet_t* aI)
	{
		EngineStandIn_t.Keep("DestroyStylesheet", (IntPtr)aI, null);
	}

	internal static unsafe void qlj(bjf* aArg1)
	{
		EngineStandIn_t.Keep("qlj", (IntPtr)aArg1, null);
	}

	internal static unsafe void DeleteMoveLine(bc.MoveLine_t* aPtr, uint aArg2)
	{
		EngineStandIn_t.Keep("DeleteMoveLine", (IntPtr)aPtr, new object[] { aArg2 });
	}

	/// <summary>The image file's picture scaled to fit the size; none when System.Drawing cannot read it.</summary>
	internal static void LoadImageFileThumbnail(ref NativeInterop.IconData aOut2, System.IO.FileInfo aFileInfo, int aMaxThumbnailSize)
	{
		aOut2 = new NativeInterop.IconData();
		try
		{
			using (System.Drawing.Image vImage = System.Drawing.Image.FromFile(aFileInfo.FullName))
			{
				double vScale = Math.Min(1.0, (double)aMaxThumbnailSize / Math.Max(vImage.Width, vImage.Height));
				aOut2.Reset(new System.Drawing.Bitmap(vImage, Math.Max(1, (int)(vImage.Width * vScale)), Math.Max(1, (int)(vImage.Height * vScale))));
			}
		}
		catch (Exception vException) when (vException is OutOfMemoryException || vException is ArgumentException || vException is System.IO.IOException)
		{
			// Not an image System.Drawing reads: the other loaders are asked.
		}
	}

	/// <summary>The shell's thumbnail: no shell here, none.</summary>
	internal static void LoadShellThumbnail(ref NativeInterop.IconData aOut3, System.IO.FileInfo aFileInfo, int aMaxThumbnailSize)
	{
		aOut3 = new NativeInterop.IconData();
	}

	/// <summary>The last resort, the file type's icon: no shell icons here, a blank one of the size (a missing photo too).</summary>
	internal static void LoadFileTypeIcon(ref NativeInterop.IconData aOut4, System.IO.FileInfo aFileInfo, int aMaxThumbnailSize)
	{
		aOut4 = new NativeInterop.IconData();
		aOut4.Reset(new System.Drawing.Bitmap(aMaxThumbnailSize, aMaxThumbnailSize));
	}

	internal static unsafe void qoj(boost.multi_index.detail.abo* aArg1, boost.multi_index.detail.abo* aArg2, bjx* aMap)
	{
		EngineStandIn_t.Keep("qoj", (IntPtr)aArg1, new object[] { (IntPtr)aArg2, (IntPtr)aMap });
	}

	internal static unsafe boost.multi_index.detail.abn* qon(bjx* aMap, boost.multi_index.detail.abn* aPtr4)
	{
		EngineStandIn_t.Keep("qon", (IntPtr)aMap, new object[] { (IntPtr)aPtr4 });
		return default(boost.multi_index.detail.abn*);
	}

	internal static unsafe void DestroyCityInfo(CityInfo_t* aI)
	{
		EngineStandIn_t.Keep("DestroyCityInfo", (IntPtr)aI, null);
	}

	internal static unsafe int qrt(bkr* aArg1)
	{
		return EngineStandIn_t.Answer<int>("qrt", (IntPtr)aArg1);
	}

	internal static unsafe void qsy(ahd* aA)
	{
		EngineStandIn_t.Keep("qsy", (IntPtr)aA, null);
	}

	internal static unsafe void qtg(mpl.ItemLabel_t* aFirst, mpl.ItemLabel_t* aArg2, mpl.ItemLabel_t* aArg3, mpl.ItemLabel_t.CompareLabelName_t aPred)
	{
		EngineStandIn_t.Keep("qtg", (IntPtr)aFirst, new object[] { (IntPtr)aArg2, (IntPtr)aArg3, aPred });
	}

	internal static unsafe void quw(bfk* aArg1)
	{
		EngineStandIn_t.Keep("quw", (IntPtr)aArg1, null);
	}

	/// <summary>The automatic route tools: draw, insert, divide and erase on the program's route workers.</summary>
	internal static void RegisterAutoRouteTools(System.Collections.Generic.Dictionary<bc.ToolType_t, bc.Tool_t> aToolDictionary)
	{
		aToolDictionary[bc.ToolType_t.eAutoRouteCreate] = new bc.FeatureDrawTool_t(new bc.AutoRouteDraw_t());
		aToolDictionary[bc.ToolType_t.eAutoRouteInsert] = new bc.FeatureInsertTool_t(new bc.CommonRouteInsert_t());
		aToolDictionary[bc.ToolType_t.eAutoRouteDivide] = new bc.FeatureDivideTool_t(new bc.AutoRouteDivide_t());
		aToolDictionary[bc.ToolType_t.eAutoRouteErase] = new bc.FeatureEraseTool_t(new bc.AutoRouteErase_t());
	}

	internal static unsafe void RegisterDisplay(MapDisplay.DisplayCollection_t* aArg1, MapDisplay.DisplayIntf_t* aDisplay)
	{
		EngineStandIn_t.Keep("RegisterDisplay", (IntPtr)aArg1, new object[] { (IntPtr)aDisplay });
	}

	internal static unsafe void RegisterJournalDatabase(void* aArg1, jnl.SuperjournalDbIntf_t* aArg2)
	{
		EngineStandIn_t.Keep("RegisterJournalDatabase", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void RegisterOverlayFactory(gcs.OverlayFactory_t* aArg1)
	{
		EngineStandIn_t.Keep("RegisterOverlayFactory", (IntPtr)aArg1, null);
	}

	internal static unsafe void Release(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("Release", (IntPtr)aArg1, null);
	}

	internal static unsafe void ReleaseClipData(win.OClipData_t* aArg1)
	{
		EngineStandIn_t.Keep("ReleaseClipData", (IntPtr)aArg1, null);
	}

	internal static unsafe void ReleaseHandle(App.Core.NativeIntHandle* aHandle)
	{
		EngineStandIn_t.Keep("ReleaseHandle", (IntPtr)aHandle, null);
	}

	internal static void ReleaseRef(uint aCurrent)
	{
		EngineStandIn_t.Keep("ReleaseRef", aCurrent, null);
	}

	internal static unsafe void ReleaseRefCounter(App.Core.RefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("ReleaseRefCounter", (IntPtr)aArg1, null);
	}

	internal static unsafe void ReleaseReference(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("ReleaseReference", (IntPtr)aArg1, null);
	}

	internal static unsafe void ReleaseYSeriesInfoList(Standard.YSeriesInfoList* aList)
	{
		EngineStandIn_t.Keep("ReleaseYSeriesInfoList", (IntPtr)aList, null);
	}

	internal static void RemoveMixedTypeMenuItem(NativeInterop.ToolStripDropDownButton_t aToolStripDropDown)
	{
		EngineStandIn_t.Keep("RemoveMixedTypeMenuItem", aToolStripDropDown, null);
	}

	internal static unsafe void RemoveStoredDeviceGpiFiles(byte* aArg1, win.UniqueDeviceId_t* aKey)
	{
		EngineStandIn_t.Keep("RemoveStoredDeviceGpiFiles", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	/// <summary>The maps menu is emptied and lists the installed map products, one item each (tagged with its product).</summary>
	internal static void RemoveSubItems(bc.MapsMenu_t aArg1)
	{
		aArg1.DropDownItems.Clear();
		foreach (bc.MapProductTag_t vProduct in GetSortedActiveMapProductTagCollection())
		{
			System.Windows.Forms.ToolStripMenuItem vItem = new System.Windows.Forms.ToolStripMenuItem(vProduct.ToString());
			vItem.Tag = vProduct;
			aArg1.DropDownItems.Add(vItem);
		}
	}

	/// <summary>The separator that ends the menu, if one does, is taken away.</summary>
	internal static void RemoveTrailingSeparator(System.Windows.Forms.ContextMenuStrip aContextMenu)
	{
		int vCount = aContextMenu.Items.Count;
		if (vCount > 0 && aContextMenu.Items[vCount - 1] is System.Windows.Forms.ToolStripSeparator)
		{
			aContextMenu.Items.RemoveAt(vCount - 1);
		}
	}

	internal static void RenderUtilItem_RenderListBranch(System.Drawing.Graphics aGraphics, ref System.Drawing.RectangleF aBounds, bc.RenderUtilItem_t aItem)
	{
		EngineStandIn_t.Keep("RenderUtilItem_RenderListBranch", aGraphics, new object[] { aItem });
	}

	internal static void RenderUtilItem_RenderListIndent(System.Drawing.Graphics aGraphics, ref System.Drawing.RectangleF aBounds, bc.RenderUtilItem_t aItem)
	{
		EngineStandIn_t.Keep("RenderUtilItem_RenderListIndent", aGraphics, new object[] { aItem });
	}

	internal static void RenderUtilItem_RenderListProgress(System.Drawing.Graphics aGraphics, ref System.Drawing.RectangleF aBounds, ref System.Drawing.RectangleF aTextBounds, bc.RenderUtilItem_t aItem)
	{
		EngineStandIn_t.Keep("RenderUtilItem_RenderListProgress", aGraphics, new object[] { aItem });
	}

	internal static void RenderUtilItem_RenderListSeparator(System.Drawing.Graphics aGraphics, ref System.Drawing.RectangleF aBounds, ref System.Drawing.RectangleF aTextBounds)
	{
		EngineStandIn_t.Keep("RenderUtilItem_RenderListSeparator", aGraphics, null);
	}

	internal static unsafe void ReplaceMapOverlays(object aArg1, gdb.Database_t* aDisplayDatabase)
	{
		EngineStandIn_t.Keep("ReplaceMapOverlays", aArg1, new object[] { (IntPtr)aDisplayDatabase });
	}

	/// <summary>
	/// No room is reserved in the vector; only the request is recorded. The other Reserve functions
	/// here do the same.
	/// </summary>
	internal static unsafe void ReserveAreaPlotParamVector(Standard.AreaPlotParamVector* aSelf, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveAreaPlotParamVector", (IntPtr)aSelf, new object[] { aArg2 });
	}

	internal static unsafe void ReserveDataImporters(Standard.DataImporterVector* aImporters, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveDataImporters", (IntPtr)aImporters, new object[] { aArg2 });
	}

	internal static unsafe void ReserveDataSeriesInfoVector(Standard.DataSeriesInfoVector* aSelf, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveDataSeriesInfoVector", (IntPtr)aSelf, new object[] { aArg2 });
	}

	internal static unsafe void ReserveItemPointers(Standard.PointerVector* aVector, int aArg2)
	{
		EngineStandIn_t.Keep("ReserveItemPointers", (IntPtr)aVector, new object[] { aArg2 });
	}

	internal static unsafe void ReservePlotIntfVector(Standard.PlotIntfVector* aSelf, uint aArg2)
	{
		EngineStandIn_t.Keep("ReservePlotIntfVector", (IntPtr)aSelf, new object[] { aArg2 });
	}

	internal static unsafe void ReservePoints(Standard.PointVector* aVector, int aArg2)
	{
		EngineStandIn_t.Keep("ReservePoints", (IntPtr)aVector, new object[] { aArg2 });
	}

	internal static unsafe void ReservePointVector(Standard.PointVector* aSelf, uint aArg2)
	{
		EngineStandIn_t.Keep("ReservePointVector", (IntPtr)aSelf, new object[] { aArg2 });
	}

	internal static unsafe void ReserveRouteProfileSeriesVector(Standard.RouteProfileSeriesVector* aSelf, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveRouteProfileSeriesVector", (IntPtr)aSelf, new object[] { aArg2 });
	}

	internal static unsafe void ReserveSeries(Standard.SeriesVector* aVector, int aArg2)
	{
		EngineStandIn_t.Keep("ReserveSeries", (IntPtr)aVector, new object[] { aArg2 });
	}

	internal static unsafe void ReserveWaypoints(Standard.WaypointList* aList, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveWaypoints", (IntPtr)aList, new object[] { aArg2 });
	}

	internal static unsafe void ResetGridBackgroundPointer(Standard.GridBackgroundPointer* aArg1, int aArg2)
	{
		EngineStandIn_t.Keep("ResetGridBackgroundPointer", (IntPtr)aArg1, new object[] { aArg2 });
	}

	internal static unsafe void ResetObserver(bc.AdventureUserDataListObserver_t* aArg1)
	{
		EngineStandIn_t.Answer<System.Collections.Generic.List<DatabaseEventsImpl_t>>("StoreObservers", EngineStandIn_t.Answer<IntPtr>("AttachObserver", (IntPtr)aArg1))?.Remove((DatabaseEventsImpl_t)GetObserverEvents(aArg1));
		EngineStandIn_t.Keep("AttachObserver", (IntPtr)aArg1, IntPtr.Zero);
	}

	internal static unsafe void ResetOptionalDouble(App.Core.OptionalDoubleBase* aArg1)
	{
		EngineStandIn_t.Keep("ResetOptionalDouble", (IntPtr)aArg1, null);
	}

	internal static void ResetToolSize(System.Windows.Forms.ComboBox aComboBox, System.Windows.Forms.AutoSizeMode aArg2)
	{
		EngineStandIn_t.Keep("ResetToolSize", aComboBox, new object[] { aArg2 });
	}

	internal static unsafe void ResetVectorEnd(Standard.NativePositionVector* aArg1)
	{
		EngineStandIn_t.Keep("ResetVectorEnd", (IntPtr)aArg1, null);
	}

	internal static void ResizeColumnForAutoSizeMode(System.Windows.Forms.ColumnHeader aArg1, System.Windows.Forms.AutoSizeMode aArg2)
	{
		EngineStandIn_t.Keep("ResizeColumnForAutoSizeMode", aArg1, new object[] { aArg2 });
	}

	internal static unsafe void ReverseTrack(gdb.Track_t* aTrack)
	{
		InvertTrack(aTrack);
	}

	/// <summary>Whether the folder is there.</summary>
	internal static bool FolderExists(string aArg1)
	{
		return System.IO.Directory.Exists(aArg1);
	}

	internal static unsafe void rln(App.Core.yf* aFirsta)
	{
		EngineStandIn_t.Keep("rln", (IntPtr)aFirsta, null);
	}

	internal static unsafe bc.GpsDataObserver_t* rlq(bc.GpsDataObserver_t* aPtr, gdb.Database_t* aArg2, bc.DorlerenMassStorageGps_t aArg3)
	{
		EngineStandIn_t.Keep("rlq", (IntPtr)aPtr, new object[] { (IntPtr)aArg2, aArg3 });
		return aPtr;
	}

	internal static unsafe void rmo(bc.GpsDataTransfer_t* aArg1)
	{
		EngineStandIn_t.Keep("rmo", (IntPtr)aArg1, null);
	}

	internal static bc.DriverCheckResult_t RunDriverCheck()
	{
		return EngineStandIn_t.Answer<bc.DriverCheckResult_t>("RunDriverCheck", null);
	}

	internal static unsafe double RouteDuration(gdb.Route_t* aArg1)
	{
		return EngineStandIn_t.Answer<double>("RouteDuration", (IntPtr)aArg1);
	}

	/// <summary>
	/// Likewise always false, even for a trail compared with itself.
	/// </summary>
	internal static unsafe bool RouteTrailEquals(void* aArg1, gdb.RouteTrail_t* aLRhsValue)
	{
		EngineStandIn_t.Keep("RouteTrailEquals", (IntPtr)aArg1, new object[] { (IntPtr)aLRhsValue });
		return default(bool);
	}

	internal static unsafe string rrr(void* aArg1)
	{
		return EngineStandIn_t.Answer<string>("rrr", (IntPtr)aArg1);
	}

	internal static unsafe object rsp(std.ft* aArg1)
	{
		return EngineStandIn_t.Answer<object>("rsp", (IntPtr)aArg1);
	}

	internal static unsafe geo.Polyline_t* RubberBandViaPoints(bc.RubberBandImpl_t* aRubberBandImpl)
	{
		return (geo.Polyline_t*)EngineStandIn_t.Answer<IntPtr>("RubberBandViaPoints", (IntPtr)aRubberBandImpl);
	}

	internal static void OpenUrlInBrowser(string aUrl)
	{
		EngineStandIn_t.Keep("OpenUrlInBrowser", aUrl, null);
	}

	internal static System.Uri ParseUri(string aText)
	{
		return EngineStandIn_t.Answer<System.Uri>("ParseUri", aText);
	}

	internal static unsafe void SafeAddRef(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("SafeAddRef", (IntPtr)aArg1, null);
	}

	internal static unsafe void SafeRelease(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("SafeRelease", (IntPtr)aArg1, null);
	}

	internal static unsafe void SaveDisplaySettings(MapDisplay.DisplaySettings_t* aDisplaySettings)
	{
		EngineStandIn_t.Keep("SaveDisplaySettings", (IntPtr)aDisplaySettings, null);
	}

	internal static unsafe void SaveRegistry(win.BoolSettingSlot* aArg1)
	{
		EngineStandIn_t.Keep("SaveRegistry", (IntPtr)aArg1, null);
	}

	internal static unsafe void ShutdownMapDisplay(bc.MapDisplay_t* aArg1)
	{
		EngineStandIn_t.Keep("ShutdownMapDisplay", (IntPtr)aArg1, null);
	}

	internal static object sdw(object aArg1)
	{
		return EngineStandIn_t.Answer<object>("sdw", aArg1);
	}

	internal static bc.DisplayGroup_t SelectedDisplayGroup(bc.DisplayGroup_t aDisplayGroup)
	{
		return EngineStandIn_t.Answer<bc.DisplayGroup_t>("SelectedDisplayGroup", aDisplayGroup);
	}

	/// <summary>The application's selected profile is its current one (where GetCurrentActivityProfileId reads it).</summary>
	internal static unsafe int SelectedProfileId(void* aArg1)
	{
		return *GetCurrentActivityProfileId(GetActivityProfileStatus());
	}

	/// <summary>The item after (before) the first selected one, of its kind, in the sorted order the selection was given (the data list's, round from the last to the first) is selected alone.</summary>
	internal static unsafe void SelectNext(bc.SelectionImpl_t* aImpl)
	{
		SelectNeighbour(aImpl, true);
	}

	internal static unsafe void SelectPrevious(bc.SelectionImpl_t* aImpl)
	{
		SelectNeighbour(aImpl, false);
	}

	private static unsafe void SelectNeighbour(bc.SelectionImpl_t* aImpl, bool aNext)
	{
		bc.SortedOrderIntf_t vOrder = GetSortedOrder((SortedOrderHandle*)((byte*)aImpl + 148));
		System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, IntPtr>> vItems = SelectedItems(aImpl);
		if (vOrder == null || vItems.Count == 0)
		{
			return;
		}
		IntPtr vId = vItems[0].Value;
		bc.UserDataKey_t vKey = vItems[0].Key == "Waypoints" ? bc.UserDataKeyFactory_t.CreateKey(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)vId))
			: new bc.UserDataKey_t(UserItemName((void*)vId), vItems[0].Key == "Routes" ? bc.UserDataKey_t.Type_t.eRoute : bc.UserDataKey_t.Type_t.eTrack);
		bc.UserDataKey_t vNeighbour = aNext ? vOrder.GetNextKey(vKey) : vOrder.GetPreviousKey(vKey);
		if (vNeighbour != null)
		{
			SetSelectionFromTag(aImpl, vNeighbour);
		}
	}

	/// <summary>
	/// The message is only recorded and no window sees it, unlike the Win32 SendMessageW, which
	/// delivers it to the window's procedure.
	/// </summary>
	internal static unsafe void SendMessageW(WindowHandle* aArg1, uint aArg2, uint aArg3, int aLParam)
	{
		EngineStandIn_t.Keep("SendMessageW", (IntPtr)aArg1, new object[] { aArg2, aArg3, aLParam });
	}

	internal static unsafe void SendMessageW(WindowHandle* aArg1, uint aArg2, uint aArg3, char* aLParam)
	{
		EngineStandIn_t.Keep("SendMessageW", (IntPtr)aArg1, new object[] { aArg2, aArg3, new string(aLParam) });
	}

	internal static unsafe void SetActiveDevice(gdb.Database_t* aDatabase, bc.DataDevice_t aCurrentDevice)
	{
		EngineStandIn_t.Keep("ActiveDevice", (IntPtr)aDatabase, aCurrentDevice);
	}

	/// <summary>Kept by the metadata's address, where GetMetadataDifficulty reads it.</summary>
	internal static unsafe void SetAdventureDifficulty(adv.Adventure_t* aArg1, uint aNewDifficulty)
	{
		EngineStandIn_t.Keep("MetadataDifficulty", (IntPtr)(&aArg1->Metadata), (int)aNewDifficulty);
	}

	internal static unsafe void SetBoxCorners(geo.Box_t* aBox, geo.Position_t* aStartPoint, geo.Position_t* aEndPoint)
	{
		EngineStandIn_t.Keep("BoxCorners", (IntPtr)aBox, (IntPtr)aEndPoint);
	}

	internal static unsafe void SetDisplayFlag(void* aArg1, uint aProductId, bool aArg3)
	{
		EngineStandIn_t.Keep("DisplayFlag", (IntPtr)aArg1, aArg3);
	}

	internal static unsafe void SetMasterDisplay(MapDisplay.DisplayCollection_t* aArg1, map.DisplayIntf_t* aArg2)
	{
		// The collection holds its master display where GetMasterDisplay reads it.
		*(map.DisplayIntf_t**)((byte*)aArg1 + 104) = aArg2;
		EngineStandIn_t.Answer<bc.MapDisplayCollection_t>("MapDisplayCollection", (IntPtr)aArg1)?.OnMasterChanged((MapDisplay.DisplayIntf_t*)aArg2);
	}

	internal static unsafe void SetOverlayPosition(MapDisplay.Overlay_t* aArg1, int aArg2, int aArg3)
	{
		EngineStandIn_t.Keep("OverlayPosition", (IntPtr)aArg1, aArg3);
	}

	internal static unsafe void SetProductNagDate(void* aArg1, uint aProductId)
	{
		EngineStandIn_t.Keep("ProductNagDate", (IntPtr)aArg1, aProductId);
	}

	/// <summary>
	/// Only aArg5 is kept, under the key handle; the value's name and data (aArg2, aArg4) are
	/// dropped. A registry write stores the data under that name.
	/// </summary>
	internal static unsafe void SetRegistryValue(win.RegKey_t* aArg1, Standard.NativeString* aArg2, uint aArg3, void* aArg4, uint aArg5)
	{
		EngineStandIn_t.Keep("RegistryValue", (IntPtr)aArg1, aArg5);
	}

	internal static unsafe void sgw(Standard.btu* aArg1, uint aNcont)
	{
		EngineStandIn_t.Keep("sgw", (IntPtr)aArg1, new object[] { aNcont });
	}

	internal static unsafe int shg(Standard.np* aArg1)
	{
		return EngineStandIn_t.Answer<int>("shg", (IntPtr)aArg1);
	}

	internal static unsafe void ShowAreaAvoidancesLayer(void* aArg1, int aProfileId)
	{
		EngineStandIn_t.Keep("ShowAreaAvoidancesLayer", (IntPtr)aArg1, new object[] { aProfileId });
	}

	/// <summary>The BirdsEye unlock (a purchase) is not available here: nothing is unlocked (false).</summary>
	internal static unsafe bool ShowBirdsEyeUnlockDialog(bc.DataDevice_t aDevice, gdb.Database_t* aDatabase, bool aArg3)
	{
		return false;
	}

	internal static void ShowHelp(object aArg1)
	{
		EngineStandIn_t.Keep("ShowHelp", aArg1, null);
	}

	internal static unsafe void showProduct(void* aArg1, uint aProductId, bool aArg3)
	{
		EngineStandIn_t.Keep("showProduct", (IntPtr)aArg1, new object[] { aProductId, aArg3 });
	}

	internal static unsafe void ShutdownDatabase(sql.DBManager_t* aA)
	{
		EngineStandIn_t.Keep("ShutdownDatabase", (IntPtr)aA, null);
	}

	internal static unsafe void ShutdownGpiFileTransfer(poi.GpiFileTransfer_t* aArg1)
	{
		EngineStandIn_t.Keep("ShutdownGpiFileTransfer", (IntPtr)aArg1, null);
	}

	internal static unsafe void sjh(Standard.bua* aBlock)
	{
		EngineStandIn_t.Keep("sjh", (IntPtr)aBlock, null);
	}

	internal static unsafe byte* slz()
	{
		return (byte*)EngineStandIn_t.Answer<IntPtr>("slz", null);
	}

	internal static void sni()
	{
		EngineStandIn_t.Keep("sni", null, null);
	}

	internal static void BuildMapProductMenuItems(NativeInterop.ToolStripDropDownButton_t aToolStripDropDown)
	{
		EngineStandIn_t.Keep("BuildMapProductMenuItems", aToolStripDropDown, null);
	}

	internal static void SpawnBrowser(string aMyURLText)
	{
		EngineStandIn_t.Keep("SpawnBrowser", aMyURLText, null);
	}

	internal static unsafe void spl(bc.MarqueeImpl_t* aMarquee, gdi.Point_t* aPoint)
	{
		EngineStandIn_t.Keep("spl", (IntPtr)aMarquee, new object[] { (IntPtr)aPoint });
	}

	internal static unsafe void DestroyCardMapLocations(gdx.CardMapLocations_t* aFirsta)
	{
		EngineStandIn_t.Keep("DestroyCardMapLocations", (IntPtr)aFirsta, null);
	}

	internal static unsafe void CopyConstructDownload(net.Download_t* aSlot, net.Download_t* aSource)
	{
		EngineStandIn_t.Keep("CopyConstructDownload", (IntPtr)aSlot, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void CopyConstructOverlayChangeInfo(map.OverlayChangeInfo_t* aPtr, map.OverlayChangeInfo_t* aSource)
	{
		EngineStandIn_t.Keep("CopyConstructOverlayChangeInfo", (IntPtr)aPtr, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void ssr(Standard.bxr* aPtr, Standard.bxr* aSource)
	{
		EngineStandIn_t.Keep("ssr", (IntPtr)aPtr, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void ReserveDownloadSlots(Standard.DownloadVector* aDownloads, uint aArg2)
	{
		EngineStandIn_t.Keep("ReserveDownloadSlots", (IntPtr)aDownloads, new object[] { aArg2 });
	}

	/// <summary>
	/// The animator runs (its state bits at 1) from where it holds, from the start once it has
	/// reached the end, and its timer moves it on; its listeners hear it, its speed and where it is.
	/// </summary>
	internal static unsafe void StartAnimation(adv.AdventureModeAnimator_t* aAnimator)
	{
		if (EngineStandIn_t.Answer<double>("PlaybackDistance", (IntPtr)aAnimator) >= GetAnimatorTotalDistance((bc.AdventureModeAnimator_t*)aAnimator))
		{
			EngineStandIn_t.Keep("PlaybackDistance", (IntPtr)aAnimator, 0.0);
		}
		aAnimator->state = bc.AnimatorStateBits_t.Running;
		GetTimerFromHandle((ns*)((byte*)aAnimator + 220)).Start();
		foreach (bc.AdventureModeAnimatorEvents_t vListener in AnimatorListeners(aAnimator))
		{
			vListener.OnAdventureModeAnimatorStarted();
			vListener.OnAdventureModeAnimatorSpeedMultiplierChanged(PlaybackSpeed((bc.AdventureModeAnimator_t*)aAnimator));
		}
		TellAnimatorPosition((bc.AdventureModeAnimator_t*)aAnimator);
	}

	private static unsafe System.Collections.Generic.List<bc.AdventureModeAnimatorEvents_t> AnimatorListeners(adv.AdventureModeAnimator_t* aAnimator)
	{
		return new System.Collections.Generic.List<bc.AdventureModeAnimatorEvents_t>(EngineStandIn_t.Answer<System.Collections.Generic.List<bc.AdventureModeAnimatorEvents_t>>("AnimatorListeners", (IntPtr)aAnimator) ?? new System.Collections.Generic.List<bc.AdventureModeAnimatorEvents_t>());
	}

	internal static void StartProcess(string aArg1)
	{
		EngineStandIn_t.Keep("StartProcess", aArg1, null);
	}

	internal static unsafe void StartSyncTransfer(bc.SyncTransfer_t* aTransfer, Standard.NativeBufferRange* aUserData, gdx.XferDirection_t aDirection, bool aSending)
	{
		EngineStandIn_t.Keep("StartSyncTransfer", (IntPtr)aTransfer, new object[] { (IntPtr)aUserData, aDirection, aSending });
	}

	internal static unsafe void StartTransfer(bc.NonsyncTransfer_t* aArg1, gdb.Database_t* aP0, object aArg3, bool aArg4)
	{
		EngineStandIn_t.Keep("StartTransfer", (IntPtr)aArg1, new object[] { (IntPtr)aP0, aArg3, aArg4 });
	}

	internal static unsafe void AssignDegreesBoxPtr(App.Core.DegreesBoxPtr* aArg1, App.Core.DegreesBoxPtr* aArg2)
	{
		EngineStandIn_t.Keep("AssignDegreesBoxPtr", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	/// <summary>The animator stops where it is; its listeners hear it.</summary>
	internal static unsafe void StopAnimation(adv.AdventureModeAnimator_t* aAnimator)
	{
		aAnimator->state = 0;
		GetTimerFromHandle((ns*)((byte*)aAnimator + 220)).Stop();
		foreach (bc.AdventureModeAnimatorEvents_t vListener in AnimatorListeners(aAnimator))
		{
			vListener.OnAdventureModeAnimatorStopped();
		}
	}

	internal static unsafe gdb.KmlGroundOverlay_t.Icon_t* CopyConstructKmlIcon(gdb.KmlGroundOverlay_t.Icon_t* aMemory, gdb.KmlGroundOverlay_t.Icon_t* aArg2)
	{
		EngineStandIn_t.Keep("CopyConstructKmlIcon", (IntPtr)aMemory, new object[] { (IntPtr)aArg2 });
		return aMemory;
	}

	internal static unsafe gdb.KmlGroundOverlay_t.DegreesBox_t* CopyConstructDegreesBox(gdb.KmlGroundOverlay_t.DegreesBox_t* aMemory, gdb.KmlGroundOverlay_t.DegreesBox_t* aArg2)
	{
		EngineStandIn_t.Keep("CopyConstructDegreesBox", (IntPtr)aMemory, new object[] { (IntPtr)aArg2 });
		return aMemory;
	}

	internal static unsafe int suc(Standard.bxy* aArg1)
	{
		return EngineStandIn_t.Answer<int>("suc", (IntPtr)aArg1);
	}

	internal static unsafe int suh(Standard.RootVector* aVector)
	{
		return EngineStandIn_t.Answer<int>("suh", (IntPtr)aVector);
	}

	internal static unsafe int sui(Standard.RootVectorAlt* aVector)
	{
		return EngineStandIn_t.Answer<int>("sui", (IntPtr)aVector);
	}

	internal static unsafe void SetPersistentMarqueePoints(bc.PersistentMarqueeImpl_t* aArg1, geo.Position_t* aValue, geo.Position_t* aEndPoint)
	{
		EngineStandIn_t.Keep("SetPersistentMarqueePoints", (IntPtr)aArg1, new object[] { (IntPtr)aValue, (IntPtr)aEndPoint });
	}

	internal static unsafe void SetPersistentMarqueeEndPoint(bc.PersistentMarqueeImpl_t* aArg1, geo.Position_t* aValue)
	{
		EngineStandIn_t.Keep("SetPersistentMarqueeEndPoint", (IntPtr)aArg1, new object[] { (IntPtr)aValue });
	}

	internal static unsafe void tbq(bc.PrintCanvasImageBase_t* aArg1, gdi.Rect_t* aMapScreenExtents)
	{
		EngineStandIn_t.Keep("tbq", (IntPtr)aArg1, new object[] { (IntPtr)aMapScreenExtents });
	}

	internal static unsafe Gdiplus.Bitmap* GetPrintCanvasBitmap(bc.PrintCanvasImageBase_t* aArg1)
	{
		return (Gdiplus.Bitmap*)EngineStandIn_t.Answer<IntPtr>("GetPrintCanvasBitmap", (IntPtr)aArg1);
	}

	internal static unsafe void RenderPrintMapImage(bc.PrintCanvasMapImage_t* aCanvas, geo.Position_t* aMapCenter, gdi.Rect_t* aMapScreenExtents, uint aZoomLevel)
	{
		EngineStandIn_t.Keep("RenderPrintMapImage", (IntPtr)aCanvas, new object[] { (IntPtr)aMapCenter, (IntPtr)aMapScreenExtents, aZoomLevel });
	}

	internal static unsafe int tcm(Standard.aur* aArg1)
	{
		return EngineStandIn_t.Answer<int>("tcm", (IntPtr)aArg1);
	}

	internal static unsafe void AddPrintFindResult(bc.PrintLayerFindResults_t* aArg1, geo.Position_t* aPosition, Standard.NativeString* aText, Standard.NativeString* aDescription)
	{
		EngineStandIn_t.Keep("AddPrintFindResult", (IntPtr)aArg1, new object[] { (IntPtr)aPosition, (IntPtr)aText, (IntPtr)aDescription });
	}

	internal static unsafe void AddPrintFindResult(bc.PrintLayerFindResults_t* aArg1, geo.Region_t* aRegion, Standard.NativeString* aText, Standard.NativeString* aDescription)
	{
		EngineStandIn_t.Keep("AddPrintFindResult", (IntPtr)aArg1, new object[] { (IntPtr)aRegion, (IntPtr)aText, (IntPtr)aDescription });
	}

	internal static unsafe void* TheAppController()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("TheAppController", null);
	}

	internal static unsafe void* TheApplicationController()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("TheApplicationController", null);
	}

	internal static unsafe App.Core.TimeSpan_t* tig(App.Core.aaj* aArg1)
	{
		return (App.Core.TimeSpan_t*)EngineStandIn_t.Answer<IntPtr>("tig", (IntPtr)aArg1);
	}

	internal static void DrawColorBoxLabel(System.Drawing.Graphics aArg1, System.Drawing.Rectangle aArg2, System.Drawing.Color aColor, string aArg4, System.Drawing.Color aForeColor, System.Drawing.Font aFont)
	{
		EngineStandIn_t.Keep("DrawColorBoxLabel", aArg1, new object[] { aArg2, aColor, aArg4, aForeColor, aFont });
	}

	internal static unsafe void SetProfileYSeries1(bc.ProfilePlotBase_t* aArg1, bc.ProfilePlotBase_t.YSeriesType_t aYSeriesType)
	{
		EngineStandIn_t.Keep("SetProfileYSeries1", (IntPtr)aArg1, new object[] { aYSeriesType });
	}

	internal static unsafe void SetProfileYSeries2(bc.ProfilePlotBase_t* aArg1, bc.ProfilePlotBase_t.YSeriesType_t aYSeriesType)
	{
		EngineStandIn_t.Keep("SetProfileYSeries2", (IntPtr)aArg1, new object[] { aYSeriesType });
	}

	/// <summary>The data list filter that shows the key's kind (KeyType_t's order).</summary>
	internal static bc.DataFilterType_t ToDataFilterType(bc.FolderDataListCache_t.KeyTag_t aKeyTag)
	{
		bc.DataFilterType_t[] vFilters = { bc.DataFilterType_t.eWaypoint, bc.DataFilterType_t.eGeoCache, bc.DataFilterType_t.eGeotaggedPhoto, bc.DataFilterType_t.eRoute, bc.DataFilterType_t.eTrack, bc.DataFilterType_t.eKovl, bc.DataFilterType_t.eJovl };
		return vFilters[(int)aKeyTag.Type];
	}

	/// <summary>The data list's key kind of a user data key's kind (both list the kinds in one order).</summary>
	internal static bc.FolderDataListCache_t.KeyType_t ToKeyType(bc.UserDataKey_t.Type_t aArg1)
	{
		return (bc.FolderDataListCache_t.KeyType_t)(int)aArg1;
	}

	internal static unsafe void* ToNativeProduct(tdb.ProductSelection_t* aArg1)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ToNativeProduct", (IntPtr)aArg1);
	}

	internal static unsafe System.Drawing.Rectangle ToSystemRectangle(void* aArg1)
	{
		return EngineStandIn_t.Answer<System.Drawing.Rectangle>("ToSystemRectangle", (IntPtr)aArg1);
	}

	internal static unsafe void TransferToDevice(bc.GpiFileTransfer_t* aTransfer, bc.DataDevice_t aDevice)
	{
		EngineStandIn_t.Keep("TransferToDevice", (IntPtr)aTransfer, new object[] { aDevice });
	}

	internal static unsafe void UnregisterDisplay(MapDisplay.DisplayCollection_t* aArg1, MapDisplay.DisplayIntf_t* aDisplay)
	{
		EngineStandIn_t.Keep("UnregisterDisplay", (IntPtr)aArg1, new object[] { (IntPtr)aDisplay });
	}

	internal static unsafe void UnregisterJournalDatabase(void* aArg1, jnl.SuperjournalDbIntf_t* aArg2)
	{
		EngineStandIn_t.Keep("UnregisterJournalDatabase", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	/// <summary>The device updater's action, as the folder list's menu names it.</summary>
	internal static string UpdateDeviceActionString()
	{
		return "Update Device";
	}

	internal static unsafe void UpdateMapOverlays(bc.MapDisplayCollection_t aMaps, Standard.aih* aChangedTiles)
	{
		EngineStandIn_t.Keep("UpdateMapOverlays", aMaps, (IntPtr)aChangedTiles);
	}

	internal static unsafe void UpdateSelectionPosition(bc.ProfileSelection_t* aSelection, double* aSelectorXValue, geo.Position_t* aArg3)
	{
		EngineStandIn_t.Keep("UpdateSelectionPosition", (IntPtr)aSelection, new object[] { (IntPtr)aSelectorXValue, (IntPtr)aArg3 });
	}

	/// <summary>The track's duration, in seconds from its first to its last known point time (0 with fewer than two), is set.</summary>
	internal static unsafe void UpdateTimestamps(gdb.Track_t* aTrack_t)
	{
		UserItem_t vTrack = LineOf("Tracks", aTrack_t);
		System.Collections.Generic.List<DateTime> vTimes = vTrack == null ? new System.Collections.Generic.List<DateTime>() : vTrack.Times.FindAll(aTime => aTime.Ticks != 0);
		aTrack_t->Duration = vTimes.Count > 1 ? (vTimes[vTimes.Count - 1] - vTimes[0]).TotalSeconds : 0.0;
		aTrack_t->DurationSet = true;
	}

	/// <summary>The point the share (0 to 1) of the track's length along it, where the map animator (AnimatorInstance_t) has played to; false for a track no store holds.</summary>
	internal static unsafe bool PlayedTrackPosition(gdb.Track_t* aTrack, double aShare, geo.Position_t* aPosition)
	{
		UserItem_t vTrack = LineOf("Tracks", aTrack);
		if (vTrack == null || vTrack.Points.Count == 0)
		{
			return false;
		}
		*(long*)aPosition = PointAlong(vTrack.Points, PathLength(vTrack.Points) * aShare, out int vLeg, out double vPart);
		return true;
	}

	internal static unsafe void UpdateTrackCache(gdb.Track_t* aTrack)
	{
		EngineStandIn_t.Keep("UpdateTrackCache", (IntPtr)aTrack, null);
	}

	internal static string UtcOffsetToString(System.TimeSpan aArg1)
	{
		return "UTC" + (aArg1 < System.TimeSpan.Zero ? "-" : "+") + aArg1.Duration().ToString("hh\\:mm");
	}

	internal static unsafe void AddRubberPolylinePoint(bc.RubberPolylineImpl_t* aArg1, geo.Position_t* aPosition)
	{
		EngineStandIn_t.Keep("AddRubberPolylinePoint", (IntPtr)aArg1, new object[] { (IntPtr)aPosition });
	}

	internal static unsafe bc.SyncTransfer_t* uzu(bc.SyncTransfer_t* aPtr, bc.RemovableMedia_t aMedia)
	{
		EngineStandIn_t.Keep("uzu", (IntPtr)aPtr, new object[] { aMedia });
		return aPtr;
	}

	internal static unsafe bc.SyncTransfer_t* uzu(bc.SyncTransfer_t* aPtr, bc.MarineRemovableMedia_t aMedia)
	{
		EngineStandIn_t.Keep("uzu", (IntPtr)aPtr, new object[] { aMedia });
		return aPtr;
	}

	internal static unsafe void uzx(bc.SyncTransfer_t* aTransfer, Standard.NativeBufferRange* aUserData, gdx.XferDirection_t aDirection, bool aSending)
	{
		EngineStandIn_t.Keep("uzx", (IntPtr)aTransfer, new object[] { (IntPtr)aUserData, aDirection, aSending });
	}

	/// <summary>A device transfer of the user data in the buffer, in the direction given: kept for the transfer.</summary>
	internal static unsafe void StartDataTransfer(bc.DataTransfer_t* aTransfer, Standard.NativeBufferRange* aUserData, gdx.XferDirection_t aDirection, bool aSending)
	{
		EngineStandIn_t.Keep("StartDataTransfer", (IntPtr)aTransfer, new object[] { (IntPtr)aUserData, aDirection, aSending });
	}

	internal static System.Uri ValidateURL(string aValue)
	{
		return ParseLinkUri(aValue);
	}

	internal static unsafe plt.ConverterType_t* ValueBaseGetType(App.Core.ValueBase* aArg1)
	{
		return (plt.ConverterType_t*)EngineStandIn_t.Answer<IntPtr>("ValueBaseGetType", (IntPtr)aArg1);
	}

	internal static unsafe void ValueBaseSetType(App.Core.ValueBase* aArg1, plt.ConverterType_t* aValue)
	{
		EngineStandIn_t.Keep("ValueBaseSetType", (IntPtr)aArg1, new object[] { (IntPtr)aValue });
	}

	internal static unsafe void CopyNativeRecord(Standard.NativeRecord* aTarget, Standard.NativeRecord* aSource)
	{
		EngineStandIn_t.Keep("CopyNativeRecord", (IntPtr)aTarget, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void CopyNativeSegment(Standard.NativeSegment* aTarget, Standard.NativeSegment* aSource)
	{
		EngineStandIn_t.Keep("CopyNativeSegment", (IntPtr)aTarget, new object[] { (IntPtr)aSource });
	}

	internal static unsafe void CopyNativeBuffer(void* aArg1, void* aArg2)
	{
		EngineStandIn_t.Keep("CopyNativeBuffer", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void CommitDeviceDataJournal(bc.DataDevice_t aArg1, gdb.Database_t* aDatabase, bool aCompleteTransaction)
	{
		EngineStandIn_t.Keep("CommitDeviceDataJournal", aArg1, new object[] { (IntPtr)aDatabase, aCompleteTransaction });
	}

	internal static unsafe void CommitDeviceDataJournal(bc.DataDevice_t aArg1, gdb.Database_t* aDatabase, gfi.Database_t* aReferenceListDB, bool aCompleteTransaction)
	{
		EngineStandIn_t.Keep("CommitDeviceDataJournal", aArg1, new object[] { (IntPtr)aDatabase, (IntPtr)aReferenceListDB, aCompleteTransaction });
	}

	internal static unsafe void* vli()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("vli", null);
	}

	internal static unsafe void vmz(boost.multi_index.detail.abq* aArg1, boost.multi_index.detail.abq* aArg2, boost.multi_index.detail.cos* aMap)
	{
		EngineStandIn_t.Keep("vmz", (IntPtr)aArg1, new object[] { (IntPtr)aArg2, (IntPtr)aMap });
	}

	internal static unsafe boost.multi_index.detail.abp* vna(boost.multi_index.detail.cos* aMap, boost.multi_index.detail.abp* aNext)
	{
		EngineStandIn_t.Keep("vna", (IntPtr)aMap, new object[] { (IntPtr)aNext });
		return default(boost.multi_index.detail.abp*);
	}

	internal static unsafe void vng(Standard.bea* aA, boost.multi_index.detail.cop aFirst, boost.multi_index.detail.cop aLast, Standard.bea aDest, Standard._Nonscalar_ptr_iterator_tag aTag)
	{
		EngineStandIn_t.Keep("vng", (IntPtr)aA, new object[] { aFirst, aLast, aDest, aTag });
	}

	internal static unsafe void vnh(Standard.beb* aA, boost.multi_index.detail.coq aFirst, boost.multi_index.detail.coq aLast, Standard.beb aDest, Standard._Nonscalar_ptr_iterator_tag aTag)
	{
		EngineStandIn_t.Keep("vnh", (IntPtr)aA, new object[] { aFirst, aLast, aDest, aTag });
	}

	internal static unsafe bool vpf(bc.DataStore_t* aArg1, string aName)
	{
		EngineStandIn_t.Keep("vpf", (IntPtr)aArg1, new object[] { aName });
		return default(bool);
	}

	internal static unsafe void vqu(bc.WaypointFactory_t* aA, ref NativeInterop.WaypointIdHandle2 aB, bc.DataStore_t* aArg3, bc.FindResult_t aFindResult)
	{
		EngineStandIn_t.Keep("vqu", (IntPtr)aA, new object[] { (IntPtr)aArg3, aFindResult });
	}

	/// <summary>The device updater's block: its word at 16 is set, as the updater's stand-in (RunDeviceUpdater) is there to offer device updates.</summary>
	internal static unsafe byte* vsj()
	{
		byte* vBlock = (byte*)EmptyBlock("vsj", null, 20u);
		*(int*)(vBlock + 16) = 1;
		return vBlock;
	}

	/// <summary>
	/// The device updater (the maker's own program, not part of this one): it keeps the device it
	/// was asked to update (with none given, the selected group's device) and says so to the user.
	/// </summary>
	internal static void RunDeviceUpdater(bc.Device_t aDevice_t)
	{
		bc.GroupTag_t vGroup = FindGroupTagForDisplay(GetSelection().SelectedDisplayGroup());
		bc.Device_t vDevice = aDevice_t ?? (vGroup == null ? null : vGroup.Device);
		EngineStandIn_t.Keep("RunDeviceUpdater", null, vDevice);
		System.Windows.Forms.MessageBox.Show(GetApplication().MainWindowHandle, vDevice == null ? "The device updater was asked for no device."
			: "The device updater was asked to update " + vDevice.Name + (vDevice.HasUnitId ? " (unit id " + vDevice.UnitId() + ")." : "."), "Device Updater");
	}

	internal static int vtc(bc.DisplayGroup_t aCurrent)
	{
		return EngineStandIn_t.Answer<int>("vtc", aCurrent);
	}

	internal static unsafe byte* vts(App.Core.lw* aArg1)
	{
		return (byte*)EngineStandIn_t.Answer<IntPtr>("vts", (IntPtr)aArg1);
	}

	internal static unsafe void AssignNativeHandleData(NativeHandleData* aArg1, NativeHandleData* aArg2)
	{
		EngineStandIn_t.Keep("AssignNativeHandleData", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void UpdateActiveDataRoute(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("UpdateActiveDataRoute", (IntPtr)aImpl, null);
	}

	internal static unsafe void UpdateActiveDataTrack(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("UpdateActiveDataTrack", (IntPtr)aImpl, null);
	}

	internal static unsafe void SaveActiveDataRoute(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("SaveActiveDataRoute", (IntPtr)aImpl, null);
	}

	internal static unsafe void SaveActiveDataTrack(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("SaveActiveDataTrack", (IntPtr)aImpl, null);
	}

	internal static unsafe void SaveActiveDataWaypoint(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("SaveActiveDataWaypoint", (IntPtr)aImpl, null);
	}

	internal static unsafe void SaveActiveDataKmlOverlay(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("SaveActiveDataKmlOverlay", (IntPtr)aImpl, null);
	}

	internal static unsafe void SaveActiveDataJnxOverlay(bc.ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("SaveActiveDataJnxOverlay", (IntPtr)aImpl, null);
	}

	internal static unsafe void wji(Standard.aon* aArg1, Standard.aon* aArg2)
	{
		EngineStandIn_t.Keep("wji", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void wjj(Standard.aop* aArg1, Standard.aop* aArg2)
	{
		EngineStandIn_t.Keep("wjj", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void wjt(Standard.aoe* aArg1, uint aArg2)
	{
		EngineStandIn_t.Keep("wjt", (IntPtr)aArg1, new object[] { aArg2 });
	}

	internal static unsafe void wju(Standard.aof* aArg1, uint aArg2)
	{
		EngineStandIn_t.Keep("wju", (IntPtr)aArg1, new object[] { aArg2 });
	}

	internal static unsafe void DestroyJnxProviderLayer(gdb.JnxProviderLayer_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyJnxProviderLayer", (IntPtr)aArg1, null);
	}

	internal static unsafe std.gh* GetProductName(tdb.Product_t* aProduct)
	{
		return (std.gh*)EngineStandIn_t.Answer<IntPtr>("GetProductName", (IntPtr)aProduct);
	}

	/// <summary>The list's tag (no id: the root list).</summary>
	internal static unsafe bc.DisplayGroup_t GetListGroup(bc.FolderDatabaseImpl_t* aSelf, int* aListId)
	{
		return FolderDatabaseTag(aSelf, aListId == null ? -1 : *aListId, false);
	}

	internal static unsafe bc.DisplayGroup_t GetListFolderGroup(bc.FolderDatabaseImpl_t* aSelf, int* aFolderId)
	{
		return FolderDatabaseTag(aSelf, *aFolderId, true);
	}

	internal static unsafe uint GetProductId(tdb.Product_t* aProduct)
	{
		return EngineStandIn_t.Answer<uint>("GetProductId", (IntPtr)aProduct);
	}

	internal static unsafe Standard.cuy* wne(Standard.cuz* aSelf)
	{
		return (Standard.cuy*)EngineStandIn_t.Answer<IntPtr>("wne", (IntPtr)aSelf);
	}

	internal static unsafe Standard.cvc* wnf(Standard.cvd* aSelf)
	{
		return (Standard.cvc*)EngineStandIn_t.Answer<IntPtr>("wnf", (IntPtr)aSelf);
	}

	internal static unsafe string wnz(void* aArg1)
	{
		return EngineStandIn_t.Answer<string>("wnz", (IntPtr)aArg1);
	}

	internal static unsafe void WriteDirtyAdventures(bc.AdventureManagerImpl_t* aImpl, System.Collections.Generic.List<NativeInterop.AdventureItem> aList)
	{
		EngineStandIn_t.Keep("WriteDirtyAdventures", (IntPtr)aImpl, new object[] { aList });
	}

	internal static unsafe void WriteRegistryValue(win.RegKey_t* aArg1, Standard.NativeString* aArg2, Standard.NativeString* aValue)
	{
		EngineStandIn_t.Keep("WriteRegistryValue", (IntPtr)aArg1, new object[] { (IntPtr)aArg2, (IntPtr)aValue });
	}

	internal static unsafe void NotifySelectionRouteKeyChanged(bc.SelectionImpl_t* aArg1, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifySelectionRouteKeyChanged", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifySelectionRoutesCleared(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifySelectionRoutesCleared", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifySelectionRouteRemoved(bc.SelectionImpl_t* aImpl, gdb.RouteId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifySelectionRouteRemoved", (IntPtr)aImpl, new object[] { (IntPtr)aKey });
	}

	internal static void wtt(System.Windows.Forms.ImageList aSmallImageList)
	{
		EngineStandIn_t.Keep("wtt", aSmallImageList, null);
	}

	internal static unsafe void NotifySelectionTrackKeyChanged(bc.SelectionImpl_t* aArg1, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifySelectionTrackKeyChanged", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifySelectionTracksCleared(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifySelectionTracksCleared", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifySelectionTrackRemoved(bc.SelectionImpl_t* aArg1, gdb.TrackId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifySelectionTrackRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifySelectionWaypointKeyChanged(bc.SelectionImpl_t* aArg1, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifySelectionWaypointKeyChanged", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifySelectionWaypointsCleared(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifySelectionWaypointsCleared", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifySelectionWaypointRemoved(bc.SelectionImpl_t* aArg1, gdb.WaypointId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifySelectionWaypointRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifySelectionOverlayDataKeyChanged(bc.SelectionImpl_t* aArg1, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifySelectionOverlayDataKeyChanged", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifySelectionOverlayDataCleared(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifySelectionOverlayDataCleared", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifySelectionOverlayDataRemoved(bc.SelectionImpl_t* aArg1, gdb.KmlOverlayDataId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifySelectionOverlayDataRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifySelectionJnxOverlayKeyChanged(bc.SelectionImpl_t* aArg1, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
	{
		EngineStandIn_t.Keep("NotifySelectionJnxOverlayKeyChanged", (IntPtr)aArg1, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey });
	}

	internal static unsafe void NotifySelectionJnxOverlaysCleared(bc.SelectionImpl_t* aArg1)
	{
		EngineStandIn_t.Keep("NotifySelectionJnxOverlaysCleared", (IntPtr)aArg1, null);
	}

	internal static unsafe void NotifySelectionJnxOverlayRemoved(bc.SelectionImpl_t* aArg1, gdb.JnxOverlayDataId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifySelectionJnxOverlayRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void xbf(Standard.hu* aArg1)
	{
		EngineStandIn_t.Keep("xbf", (IntPtr)aArg1, null);
	}

	internal static unsafe @base.system.AppMetaData_t* xbr()
	{
		return (@base.system.AppMetaData_t*)EngineStandIn_t.Answer<IntPtr>("xbr", null);
	}

	internal static unsafe void xcu(App.Core.ThreadSafeRefCounter_t* aArg1)
	{
		EngineStandIn_t.Keep("xcu", (IntPtr)aArg1, null);
	}

	internal static unsafe void xcu(int aCounter)
	{
		xcu((App.Core.ThreadSafeRefCounter_t*)aCounter);
	}

	internal static unsafe void xcu(uint aCounter)
	{
		xcu((App.Core.ThreadSafeRefCounter_t*)aCounter);
	}

	internal static unsafe void ReleaseRefCount(App.Core.ThreadSafeRefCounter_t* aX)
	{
		EngineStandIn_t.Keep("ReleaseRefCount", (IntPtr)aX, null);
	}

	internal static unsafe void xdn(@base.except.OutOfRange_t* aArg1)
	{
		EngineStandIn_t.Keep("xdn", (IntPtr)aArg1, null);
	}

	internal static unsafe win.ps* GetActivityProfileStatus()
	{
		return (win.ps*)EngineStandIn_t.Answer<IntPtr>("GetActivityProfileStatus", null);
	}

	internal static unsafe void DestroyRegionBase(App.Core.RegionBase_t* aArg1)
	{
		EngineStandIn_t.Keep("DestroyRegionBase", (IntPtr)aArg1, null);
	}

	internal static unsafe void xej(Standard._Container_base0* aArg1, Standard._Container_base0* aArg2)
	{
		EngineStandIn_t.Keep("xej", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
	}

	internal static unsafe void xfm(gdb.wpt_iterator* aArg1)
	{
		EngineStandIn_t.Keep("xfm", (IntPtr)aArg1, null);
	}

	internal static unsafe bool xgn(gdb.WaypointType_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("xgn", (IntPtr)aArg1);
	}

	internal static unsafe bool xgn(int aType)
	{
		return xgn((gdb.WaypointType_t*)aType);
	}

	/// <summary>The map display settings: one block the code reads and writes by offset (1352 the
	/// profile choice, 1500 base map only, 1501 another layer over it), zeroed at first.</summary>
	internal static unsafe MapDisplay.DisplaySettings_t* GetMapDisplaySettings()
	{
		return (MapDisplay.DisplaySettings_t*)EmptyBlock("GetMapDisplaySettings", null, 1504u);
	}

	internal static unsafe void NotifyDisplaySettingsChanged(map.DisplaySettings_t* aDisplaySettingsTPtr)
	{
		EngineStandIn_t.Keep("NotifyDisplaySettingsChanged", (IntPtr)aDisplaySettingsTPtr, null);
	}

	internal static unsafe tdb.Product_t* GetSelectedProduct(tdb.ProductSelection_t* aArg1)
	{
		return (tdb.Product_t*)EngineStandIn_t.Answer<IntPtr>("GetSelectedProduct", (IntPtr)aArg1);
	}

	/// <summary>The program's database: the library's (its store's database at 76), made on first use.</summary>
	internal static unsafe gfi.Database_t* GetLibraryDatabase()
	{
		gfi.Database_t* vDatabase = (gfi.Database_t*)EmptyBlock("AppDatabase", null, 276u);
		*(gdb.Database_t**)((byte*)vDatabase + 76) = StoreDatabase(GetDataStore());
		return vDatabase;
	}

	internal static unsafe mpl.SearchParameters_t* GetPoiSearchParameters()
	{
		return (mpl.SearchParameters_t*)EngineStandIn_t.Answer<IntPtr>("GetPoiSearchParameters", null);
	}

	internal static unsafe void* xik()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("xik", null);
	}

	internal static unsafe void xiv(win.ps* aArg1, int aNum)
	{
		EngineStandIn_t.Keep("xiv", (IntPtr)aArg1, new object[] { aNum });
	}

	internal static unsafe void xiz(win.RegKey_t* aArg1, Standard.NativeString* aArg2, uint aArg3, void* aValue2, uint aArg5)
	{
		EngineStandIn_t.Keep("xiz", (IntPtr)aArg1, new object[] { (IntPtr)aArg2, aArg3, (IntPtr)aValue2, aArg5 });
	}

	internal static unsafe void* xjx()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("xjx", null);
	}

	internal static unsafe void xkb(MapDisplay.DisplaySettings_t* aArg1)
	{
		EngineStandIn_t.Keep("xkb", (IntPtr)aArg1, null);
	}

	internal static unsafe Standard.NativeString* GetAdventureName(adv.Adventure_t* aAdventure)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("GetAdventureName", (IntPtr)aAdventure);
	}

	internal static unsafe void* xlb()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("xlb", null);
	}

	internal static unsafe void* GetNativeAdventureManager()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("GetNativeAdventureManager", null);
	}

	internal static unsafe void SetDatabaseStackDistance(gdb.Database_t* aPtr, geo.Semicircle_t* aStackDist)
	{
		EngineStandIn_t.Keep("SetDatabaseStackDistance", (IntPtr)aPtr, new object[] { (IntPtr)aStackDist });
	}

	internal static unsafe void xlk(void* aArg1)
	{
		EngineStandIn_t.Keep("xlk", (IntPtr)aArg1, null);
	}

	internal static unsafe void CloseAdventure(adv.Adventure_t* aPtr)
	{
		EngineStandIn_t.Keep("CloseAdventure", (IntPtr)aPtr, null);
	}

	internal static unsafe void ReloadAdventure(adv.Adventure_t* aPtr)
	{
		EngineStandIn_t.Keep("ReloadAdventure", (IntPtr)aPtr, null);
	}

	internal static unsafe void FlushAdventure(adv.Adventure_t* aPtr)
	{
		EngineStandIn_t.Keep("FlushAdventure", (IntPtr)aPtr, null);
	}

	internal static unsafe void RemoveAdventureWaypoint(adv.Adventure_t* aPtr, gdb.WaypointId_t* aId)
	{
		EngineStandIn_t.Keep("RemoveAdventureWaypoint", (IntPtr)aPtr, new object[] { (IntPtr)aId });
	}

	internal static unsafe void RemoveAdventureRoute(adv.Adventure_t* aPtr, gdb.RouteId_t* aId)
	{
		EngineStandIn_t.Keep("RemoveAdventureRoute", (IntPtr)aPtr, new object[] { (IntPtr)aId });
	}

	internal static unsafe void RemoveAdventureKmlOverlay(adv.Adventure_t* aPtr, gdb.KmlOverlayDataId_t* aId)
	{
		EngineStandIn_t.Keep("RemoveAdventureKmlOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId });
	}

	internal static unsafe void RemoveAdventureJnxOverlay(adv.Adventure_t* aPtr, gdb.JnxOverlayDataId_t* aId)
	{
		EngineStandIn_t.Keep("RemoveAdventureJnxOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId });
	}

	internal static unsafe void ImportDatabaseDataSets(gdb.Database_t* aPtr, Standard.WaypointList2* aWaypoints, Standard.RouteList* aRoutes, Standard.TrackList* aTracks, Standard.WaypointList2* aNewWaypoints, Standard.RouteList* aNewRoutes, Standard.TrackList* aNewTracks, bool aDuplicateUserRouteWaypoints)
	{
		EngineStandIn_t.Keep("ImportDatabaseDataSets", (IntPtr)aPtr, new object[] { (IntPtr)aWaypoints, (IntPtr)aRoutes, (IntPtr)aTracks, (IntPtr)aNewWaypoints, (IntPtr)aNewRoutes, (IntPtr)aNewTracks, aDuplicateUserRouteWaypoints });
	}

	internal static unsafe void RenameAdventureWaypoint(adv.Adventure_t* aPtr, gdb.WaypointId_t* aOldId, gdb.WaypointId_t* aNewId)
	{
		EngineStandIn_t.Keep("RenameAdventureWaypoint", (IntPtr)aPtr, new object[] { (IntPtr)aOldId, (IntPtr)aNewId });
	}

	internal static unsafe void RenameAdventureTrack(adv.Adventure_t* aPtr, gdb.TrackId_t* aOldId, gdb.TrackId_t* aNewId)
	{
		EngineStandIn_t.Keep("RenameAdventureTrack", (IntPtr)aPtr, new object[] { (IntPtr)aOldId, (IntPtr)aNewId });
	}

	internal static unsafe void RenameAdventureRoute(adv.Adventure_t* aPtr, gdb.RouteId_t* aOldId, gdb.RouteId_t* aNewId)
	{
		EngineStandIn_t.Keep("RenameAdventureRoute", (IntPtr)aPtr, new object[] { (IntPtr)aOldId, (IntPtr)aNewId });
	}

	internal static unsafe void RenameAdventureKmlOverlay(adv.Adventure_t* aPtr, gdb.KmlOverlayDataId_t* aOldId, gdb.KmlOverlayDataId_t* aNewId)
	{
		EngineStandIn_t.Keep("RenameAdventureKmlOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aOldId, (IntPtr)aNewId });
	}

	internal static unsafe void RenameAdventureJnxOverlay(adv.Adventure_t* aPtr, gdb.JnxOverlayDataId_t* aOldId, gdb.JnxOverlayDataId_t* aNewId)
	{
		EngineStandIn_t.Keep("RenameAdventureJnxOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aOldId, (IntPtr)aNewId });
	}

	internal static unsafe void UpdateAdventureWaypoint(adv.Adventure_t* aPtr, gdb.WaypointId_t* aId, gdb.Waypoint_t* aWaypoint)
	{
		EngineStandIn_t.Keep("UpdateAdventureWaypoint", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aWaypoint });
	}

	internal static unsafe void UpdateAdventureTrack(adv.Adventure_t* aPtr, gdb.TrackId_t* aId, gdb.Track_t* aTrack)
	{
		EngineStandIn_t.Keep("UpdateAdventureTrack", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aTrack });
	}

	internal static unsafe void UpdateAdventureRoute(adv.Adventure_t* aPtr, gdb.RouteId_t* aId, gdb.Route_t* aRoute, gdb.Database_t* aArg4)
	{
		EngineStandIn_t.Keep("UpdateAdventureRoute", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aRoute, (IntPtr)aArg4 });
	}

	internal static unsafe void UpdateAdventureKmlOverlay(adv.Adventure_t* aPtr, gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay)
	{
		EngineStandIn_t.Keep("UpdateAdventureKmlOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aOverlay });
	}

	internal static unsafe void UpdateAdventureJnxOverlay(adv.Adventure_t* aPtr, gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		EngineStandIn_t.Keep("UpdateAdventureJnxOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aOverlay });
	}

	internal static unsafe void AddAdventureTrack(adv.Adventure_t* aPtr, gdb.TrackId_t* aId, gdb.Track_t* aTrack)
	{
		EngineStandIn_t.Keep("AddAdventureTrack", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aTrack });
	}

	internal static unsafe void AddAdventureRoute(adv.Adventure_t* aPtr, gdb.RouteId_t* aId, gdb.Route_t* aRoute, gdb.Database_t* aArg4)
	{
		EngineStandIn_t.Keep("AddAdventureRoute", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aRoute, (IntPtr)aArg4 });
	}

	internal static unsafe void AddAdventureKmlOverlay(adv.Adventure_t* aPtr, gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay, Standard.KmlOverlayDataList* aGroundOverlays)
	{
		EngineStandIn_t.Keep("AddAdventureKmlOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aOverlay, (IntPtr)aGroundOverlays });
	}

	internal static unsafe void AddAdventureJnxOverlay(adv.Adventure_t* aPtr, gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		EngineStandIn_t.Keep("AddAdventureJnxOverlay", (IntPtr)aPtr, new object[] { (IntPtr)aId, (IntPtr)aOverlay });
	}

	internal static unsafe void RemoveAdventureObserver(adv.Adventure_t* aPtr, gdb.Observer_t* aObserver)
	{
		EngineStandIn_t.Keep("RemoveAdventureObserver", (IntPtr)aPtr, new object[] { (IntPtr)aObserver });
	}

	internal static unsafe void AddAdventureObserver(adv.Adventure_t* aPtr, gdb.Observer_t* aObserver)
	{
		EngineStandIn_t.Keep("AddAdventureObserver", (IntPtr)aPtr, new object[] { (IntPtr)aObserver });
	}

	internal static unsafe void ResumeNativeAdventureManager(void* aArg1)
	{
		EngineStandIn_t.Keep("ResumeNativeAdventureManager", (IntPtr)aArg1, null);
	}

	internal static unsafe void PauseNativeAdventureManager(void* aArg1)
	{
		EngineStandIn_t.Keep("PauseNativeAdventureManager", (IntPtr)aArg1, null);
	}

	internal static unsafe void* xov()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("xov", null);
	}

	internal static unsafe void UnregisterNativeAdventure(void* aArg1, Standard.NativeOverlayId* aId)
	{
		EngineStandIn_t.Keep("UnregisterNativeAdventure", (IntPtr)aArg1, new object[] { (IntPtr)aId });
	}

	internal static unsafe void xpa(adv.AdventureModeAnimator_t* aArg1)
	{
		EngineStandIn_t.Keep("xpa", (IntPtr)aArg1, null);
	}

	/// <summary>Pauses the playback where it is; its listeners hear it.</summary>
	internal static unsafe void PauseAnimator(bc.AdventureModeAnimator_t* aAnimator)
	{
		aAnimator->State = bc.PlayerState_t.eStopped;
		GetTimerFromHandle((ns*)((byte*)aAnimator + 220)).Stop();
		foreach (bc.AdventureModeAnimatorEvents_t vListener in AnimatorListeners((adv.AdventureModeAnimator_t*)aAnimator))
		{
			vListener.OnAdventureModeAnimatorPaused();
		}
	}

	/// <summary>Plays (or resumes) the playback.</summary>
	internal static unsafe void PlayAnimator(bc.AdventureModeAnimator_t* aAnimator)
	{
		StartAnimation((adv.AdventureModeAnimator_t*)aAnimator);
	}

	internal static unsafe void ComputeTrackBounds(gdb.Track_t* aTrack)
	{
		EngineStandIn_t.Keep("ComputeTrackBounds", (IntPtr)aTrack, null);
	}

	internal static unsafe GeoProjectorIntf_t* GetDisplayProjector(map.Display_t* aArg1)
	{
		return (GeoProjectorIntf_t*)EngineStandIn_t.Answer<IntPtr>("GetDisplayProjector", (IntPtr)aArg1);
	}

	internal static unsafe Standard.NativeString* xpu()
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("xpu", null);
	}

	internal static unsafe bool xpx(gdb.Thumbnail_t* aArg1)
	{
		return EngineStandIn_t.Answer<bool>("xpx", (IntPtr)aArg1);
	}

	/// <summary>Whether the playback stops at each photo or video.</summary>
	internal static unsafe void SetAnimatorPauseForMedia(bc.AdventureModeAnimator_t* aAnimator, bool aPauseForMedia)
	{
		EngineStandIn_t.Keep("PauseForMedia", (IntPtr)aAnimator, aPauseForMedia);
	}

	/// <summary>Playback twice as fast; its listeners hear the new speed.</summary>
	internal static unsafe void SpeedUpAnimator(bc.AdventureModeAnimator_t* aAnimator)
	{
		SetPlaybackSpeed(aAnimator, PlaybackSpeed(aAnimator) * 2.0);
	}

	private static unsafe void SetPlaybackSpeed(bc.AdventureModeAnimator_t* aAnimator, double aSpeed)
	{
		EngineStandIn_t.Keep("PlaybackSpeed", (IntPtr)aAnimator, aSpeed);
		foreach (bc.AdventureModeAnimatorEvents_t vListener in AnimatorListeners((adv.AdventureModeAnimator_t*)aAnimator))
		{
			vListener.OnAdventureModeAnimatorSpeedMultiplierChanged(aSpeed);
		}
	}

	private static unsafe double PlaybackSpeed(bc.AdventureModeAnimator_t* aAnimator)
	{
		double vSpeed = EngineStandIn_t.Answer<double>("PlaybackSpeed", (IntPtr)aAnimator);
		return vSpeed == 0.0 ? 1.0 : vSpeed;
	}

	/// <summary>Playback half as fast; its listeners hear the new speed.</summary>
	internal static unsafe void SlowDownAnimator(bc.AdventureModeAnimator_t* aAnimator)
	{
		SetPlaybackSpeed(aAnimator, PlaybackSpeed(aAnimator) / 2.0);
	}

	/// <summary>A photo waypoint is shown with its photo when it has its photo's path (at 264).</summary>
	internal static unsafe bool HasPhotoPath(gdb.Waypoint_t* aWaypoint)
	{
		return ToManagedString((Standard.NativeString*)((byte*)aWaypoint + 264)).Length > 0;
	}

	/// <summary>An adventure can be played along its main track: one with a main track can.</summary>
	internal static unsafe bool CanPlayAdventure(adv.Adventure_t* aArg1)
	{
		return EngineStandIn_t.Answer<IntPtr>("AdventureMainTrack", (IntPtr)aArg1) != IntPtr.Zero;
	}

	internal static void xrq(int aArg1)
	{
		EngineStandIn_t.Keep("xrq", aArg1, null);
	}

	internal static unsafe void MarkWaypointChanged(gdb.Waypoint_t* aA)
	{
		EngineStandIn_t.Keep("MarkWaypointChanged", (IntPtr)aA, null);
	}

	internal static unsafe void SaveAppDatabase(gfi.AppDatabase_t* aArg1)
	{
		EngineStandIn_t.Keep("SaveAppDatabase", (IntPtr)aArg1, null);
	}

	internal static unsafe void xxk(gdx.Card.Install_t* aArg1)
	{
		EngineStandIn_t.Keep("xxk", (IntPtr)aArg1, null);
	}

	internal static unsafe bool IsSegmentTrack(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("IsSegmentTrack", (IntPtr)aTrackData);
	}

	internal static unsafe void ydh(fnd.Manager_t* aArg1)
	{
		EngineStandIn_t.Keep("ydh", (IntPtr)aArg1, null);
	}

	internal static unsafe int GetDefaultSubCategory(mpl.SearchParameters_t* aSearchParameters, int aCategory)
	{
		EngineStandIn_t.Keep("GetDefaultSubCategory", (IntPtr)aSearchParameters, new object[] { aCategory });
		return default(int);
	}

	internal static unsafe void yeh(int aArg1, gcs.FlightStatusObserver_t* aArg2)
	{
		EngineStandIn_t.Keep("yeh", aArg1, new object[] { (IntPtr)aArg2 });
	}

	/// <summary>Whether the overlay is unlocked for the device unit: no unlock service here, so never (the overlay stays locked).</summary>
	internal static unsafe bool yes(gdb.JnxOverlayData_t* aOverlay, uint aUnitId)
	{
		return false;
	}

	internal static unsafe void yff(App.Core.CommunicationsError_t* aArg1)
	{
		EngineStandIn_t.Keep("yff", (IntPtr)aArg1, null);
	}

	internal static unsafe void* yfi()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("yfi", null);
	}

	internal static unsafe void* ygs()
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("ygs", null);
	}

	internal static unsafe void ygt(void* aArg1)
	{
		EngineStandIn_t.Keep("ygt", (IntPtr)aArg1, null);
	}

	internal static void CleanUpBackups()
	{
		EngineStandIn_t.Keep("CleanUpBackups", null, null);
	}

	internal static unsafe void yli(void* aArg1)
	{
		EngineStandIn_t.Keep("yli", (IntPtr)aArg1, null);
	}

	/// <summary>Whether the database holds changes that were not saved: the library's, changed while its changes are not written (SaveLibraryChanges).</summary>
	internal static unsafe bool HasUnsavedChanges(gfi.Database_t* aDatabase)
	{
		return aDatabase == GetLibraryDatabase() && EngineStandIn_t.Answer<bool>("LibraryChanged", null);
	}

	/// <summary>Base map only is set in the settings block, where View > Basemap Only reads it.</summary>
	internal static unsafe void SetBaseMapOnly(MapDisplay.DisplaySettings_t* aArg1, bool aArg2)
	{
		((byte*)aArg1)[1500] = aArg2 ? (byte)1 : (byte)0;
		NotifyDisplaySettingsChanged((map.DisplaySettings_t*)aArg1);
	}

	internal static unsafe MapDisplay.DisplayIntf_t* ynj(map.DisplayCollection_t* aArg1, map.ScaleIntf_t* aArg2)
	{
		EngineStandIn_t.Keep("ynj", (IntPtr)aArg1, new object[] { (IntPtr)aArg2 });
		return default(MapDisplay.DisplayIntf_t*);
	}

	internal static unsafe int CompareByLocale(std.fu* aCity, std.fu* aArg2, @base.system.Locale_t* aArg3)
	{
		return CompareByLocale((std.basic_string*)aCity, (std.basic_string*)aArg2, aArg3);
	}

	/// <summary>Compares the two names as the culture orders text.</summary>
	internal static unsafe int CompareByLocale(std.basic_string* aLeft, std.basic_string* aRight, @base.system.Locale_t* aLocale)
	{
		// The locale argument is not used: names are ordered by the thread's current culture, not
		// by aLocale.
		return string.Compare(ToManagedString((Standard.NativeString*)aLeft), ToManagedString((Standard.NativeString*)aRight), StringComparison.CurrentCulture);
	}

	internal static unsafe void yoz(int aArg1, Standard.bcd* aArg2, Standard.bcd* aArg3, mpl.Filter_t* aArg4, map.TileType_t aArg5)
	{
		EngineStandIn_t.Keep("yoz", aArg1, new object[] { (IntPtr)aArg2, (IntPtr)aArg3, (IntPtr)aArg4, aArg5 });
	}

	internal static unsafe void DestroyGlOverlay(ogl.Overlay_t* aPtr)
	{
		EngineStandIn_t.Keep("DestroyGlOverlay", (IntPtr)aPtr, null);
	}

	internal static unsafe bool TrackHasBarometricPressures(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasBarometricPressures", (IntPtr)aTrackData);
	}

	internal static unsafe bool TrackHasAmbientPressures(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasAmbientPressures", (IntPtr)aTrackData);
	}

	internal static unsafe bool TrackHasCadences(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasCadences", (IntPtr)aTrackData);
	}

	internal static unsafe bool TrackHasHeartRates(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasHeartRates", (IntPtr)aTrackData);
	}

	internal static unsafe bool TrackHasTemperatures(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasTemperatures", (IntPtr)aTrackData);
	}

	internal static unsafe bool TrackHasDepths(gdb.Track_t* aTrackData)
	{
		return EngineStandIn_t.Answer<bool>("TrackHasDepths", (IntPtr)aTrackData);
	}

	internal static unsafe void* zbp(gcs.Provider_t* aProvider)
	{
		return (void*)EngineStandIn_t.Answer<IntPtr>("zbp", (IntPtr)aProvider);
	}

	internal static unsafe void zcr(gdx.MultiFileDbObserver_t* aArg1, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		EngineStandIn_t.Keep("zcr", (IntPtr)aArg1, new object[] { (IntPtr)aKey, (IntPtr)aValue });
	}

	internal static unsafe void NotifyMultiFileWaypointAdded(gdx.MultiFileDbObserver_t* aArg1, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
	{
		EngineStandIn_t.Keep("NotifyMultiFileWaypointAdded", (IntPtr)aArg1, new object[] { (IntPtr)aKey, (IntPtr)aValue });
	}

	internal static unsafe void NotifyMultiFileWaypointRemoved(gdx.MultiFileDbObserver_t* aArg1, gdb.WaypointId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifyMultiFileWaypointRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void NotifyMultiFileTrackAdded(gdx.MultiFileDbObserver_t* aArg1, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
	{
		EngineStandIn_t.Keep("NotifyMultiFileTrackAdded", (IntPtr)aArg1, new object[] { (IntPtr)aKey, (IntPtr)aValue });
	}

	internal static unsafe void NotifyMultiFileTrackRemoved(gdx.MultiFileDbObserver_t* aArg1, gdb.TrackId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifyMultiFileTrackRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}

	internal static unsafe void zcw(gdx.MultiFileDbObserver_t* aArg1, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		EngineStandIn_t.Keep("zcw", (IntPtr)aArg1, new object[] { (IntPtr)aKey, (IntPtr)aValue });
	}

	internal static unsafe void NotifyMultiFileRouteRemoved(gdx.MultiFileDbObserver_t* aArg1, gdb.RouteId_t* aKey)
	{
		EngineStandIn_t.Keep("NotifyMultiFileRouteRemoved", (IntPtr)aArg1, new object[] { (IntPtr)aKey });
	}
}

/// <summary>
/// Stand-in for the account sign-in service's window: there is no account service here, so
/// signing in signs no one in and there is never anyone to sign out.
/// </summary>
internal class LoginGuiController_t
{
	internal static readonly LoginGuiController_t Instance = new LoginGuiController_t();

	internal bool SignedIn { get; private set; }

	internal void LogIn()
	{
		SignedIn = false;
	}

	internal void LogOut()
	{
		SignedIn = false;
	}
}

namespace bc
{
	/// <summary>
	/// Stand-in for the trial and licence state: no licence can be checked here, so the program
	/// always runs as the trial version (IsOpen), never as a licensed one.
	/// </summary>
	internal class TrialVersion_t
	{
		internal static readonly TrialVersion_t Instance = new TrialVersion_t();

		public bool IsOpen()
		{
			return true;
		}
	}
}
