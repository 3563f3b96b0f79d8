// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
	internal enum AnimatorStateBits_t { Running = 1 } // state bits: the code shows no values; a zeroed (idle) animator is not running
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // int at 20, Module1.ObserverEvents.cs:888
	internal unsafe partial struct ActiveDataImplBase_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(ActiveDataImplBase_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe ActiveDataImplBase_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ActivityProfileFilter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AdventureDataStore_t { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // _global_.AdventureEventsHandle at 12, Module1.Adventures.cs:248
	internal partial struct AdventureManagerImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.AnimatorListenerHandle at 4, Module1.ActivityProfiles.cs:1121
	internal partial struct AdventureModeAnimatorListener_t { }
	[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass] // _global_.ns at 220, Module1.Adventures.cs:501
	internal partial struct AdventureModeAnimator_t { public PlayerState_t State; } // the state word at 0, as adv.AdventureModeAnimator_t.state
	[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass] // msclr.delegate_map.internal.avi at 124, Module1.Adventures.cs:804
	internal unsafe partial struct AdventureSelectionDisplayLayer3d_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(AdventureSelectionDisplayLayer3d_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			public unsafe void DisplayGroupSelectionChanged(DisplayGroup_t aNewSelectedGroup)
			{
				if (this.m_p_native_target == null)
					throw new System.ArgumentNullException("Delegate call failed: the native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL).");
				Module1.HandleLayer3dDisplayGroupSelectionChanged(this.m_p_native_target, aNewSelectedGroup);
			}
			public unsafe void DisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
			{
				if (this.m_p_native_target == null)
					throw new System.ArgumentNullException("Delegate call failed: the native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL).");
				Module1.HandleLayer3dDisplayGroupRenamed(this.m_p_native_target, aDisplayGroup);
			}
			private unsafe AdventureSelectionDisplayLayer3d_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal unsafe partial struct AdventureSelectionDisplayLayer_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(AdventureSelectionDisplayLayer_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe AdventureSelectionDisplayLayer_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // _global_.DatabaseEventsHandle at 8, Module1.ObserverEvents.cs:161
	internal partial struct AdventureUserDataListObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] // msclr.delegate_map.internal.DelegateProxyHolder at 16, Module1.cs:991
	internal unsafe partial struct AreaAvoidanceDisplayLayer3d_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(AreaAvoidanceDisplayLayer3d_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void AreaAvoidancesDisplayChanged()
			{
				if (this.m_p_native_target == null)
					throw new System.ArgumentNullException("Delegate call failed: the native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL).");
				Module1.HandleAreaAvoidancesDisplayChanged3d(this.m_p_native_target);
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe AreaAvoidanceDisplayLayer3d_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AreaAvoidanceDisplayLayer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal unsafe partial struct Canvas_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(Canvas_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe Canvas_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CardInstall_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CardMapReadErrorListener_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CloudStorageManagerClient_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DataImporter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	public partial struct DataStore_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DataTransfer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // int at 8, Module1.GroundOverlays.cs:430
	internal partial struct DownloadStatus_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct EndPoints_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FindManagerListener_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FindManager_t { }
	[StructLayout(LayoutKind.Explicit, Size = 32), NativeCppClass] // _global_.DisplayGroupHandle at 28, Module1.FolderTree.cs:550
	internal unsafe partial struct FolderDatabaseImpl_t
	{
		[FieldOffset(20)] public global::gfi.Database_t* fpDb;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal unsafe partial struct GdbDisplayData3d_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(GdbDisplayData3d_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe GdbDisplayData3d_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GdbRenderDataset_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.SettingsEventsHandle at 4, Module1.DeviceTransfer.cs:228
	internal partial struct GeoSettingsEventsObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 105), NativeCppClass] // win.CallbackTimerIntf_t at 104, Module1.DeviceTransfer.cs:333
	internal partial struct GpiFileDisplayLayer3d_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.GpiFileEventsHandle at 4, Module1.DeviceTransfer.cs:401
	internal partial struct GpiFileManagerImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass] // _global_.DeviceListHandle at 76, Module1.DeviceTransfer.cs:487
	internal partial struct GpiFileTransfer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass] // int at 24, Module1.DeviceTransfer.cs:593
	internal partial struct GpsDataObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 71), NativeCppClass] // byte at 70, Module1.DeviceTransfer.cs:668
	internal partial struct GpsDataTransfer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 5), NativeCppClass] // Standard.ResultMessages at 4, Module1.DeviceTransfer.cs:884
	internal partial struct ImportFileResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal unsafe partial struct MapDisplay3d_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(MapDisplay3d_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe MapDisplay3d_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 145), NativeCppClass] // sbyte at 144, Module1.MapDisplay.cs:46
	internal partial struct MapDisplayCollectionImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 268), NativeCppClass] // sbyte at 264, Module1.MapDisplay.cs:212
	internal partial struct MapDisplayLayer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapDisplay_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapEffectsLayer2D_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MapEffectsLayer3D_t { }
	[StructLayout(LayoutKind.Sequential, Size = 13), NativeCppClass] // _global_.buh at 12, Module1.MapDisplay.cs:439
	internal partial struct MapEventsObserver_t { }
	[StructLayout(LayoutKind.Explicit, Size = 32), NativeCppClass] // int at 12, Module1.MapDisplay.cs:649
	internal partial struct MarqueeImpl_t
	{
		// The box follows the handle the code reads at 12.
		[FieldOffset(16)] public global::gdi.Rect_t box;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MdbCityFinderImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MdrCityFinderImpl_t { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal partial struct MiniMapObserver_t
	{
		[FieldOffset(4)] public global::cvl parent;
		[FieldOffset(8)] public global::cvl owner;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MoveLine_t { }
	[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass] // _global_.SyncTransferBase at 124, Module1.MapDisplay.cs:788
	internal partial struct NonsyncTransfer_t { }
	[StructLayout(LayoutKind.Explicit, Size = 12), NativeCppClass] // fields: as the code names and uses them
	internal partial struct OnscreenControlObserver_t
	{
		[FieldOffset(4)] public global::cvm parent;
		[FieldOffset(8)] public global::cvm owner;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.ClientEventsHandle at 4, Module1.cs:1089
	internal partial struct OverlayFactoryClient_t { }
	[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass] // stride 56, Module1.OverlaySorting.cs:457
	internal partial struct OverlayInfo_t { }
	[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // bool at 47, PersistentMarquee.cs:64
	internal partial struct PersistentMarqueeImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintCanvasImageBase_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.GroundOverlays.cs:910
	internal partial struct PrintCanvasMapImage_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintCanvas_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintLayerCopyright_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintLayerFindResults_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintLayerFooter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 57), NativeCppClass] // win.CallbackTimerIntf_t at 56, Module1.PrintPage.cs:132
	internal partial struct PrintLayerGdb_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintLayerGrid_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PrintLayerPageLegend_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProfileObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 292), NativeCppClass] // uint at 220, Module1.PrintPage.cs:1028; YSeriesInfoList at 268 and DataSeriesInfoList (12 bytes) at 280, bc/ProfileControl_t.cs:206,234
	internal partial struct ProfilePlotBase_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // stride 32, Module1.Plot.cs:106
		internal partial struct DataSeriesInfo_t { }
		[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // stride 32, Module1.Plot.cs:119
		internal partial struct YSeriesInfo_t { }
		internal enum YSeriesType_t { Elevation, Speed, Pace, HeartRate, Cadence, Temperature, Power } // the code shows no values: each name its own, in order
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // holds nested types only
	internal partial struct ProfileRoutePlot_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 344), NativeCppClass] // stride 344, Module1.Plot.cs:848
		internal partial struct RouteProfileSeries_t
		{
			[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
			internal partial struct ViapointInfo_t { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProfileSelectionDisplayLayer3d_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProfileSelectionDisplayLayer_t { }
	[StructLayout(LayoutKind.Explicit, Size = 28), NativeCppClass] // fields: as the code names and uses them
	internal partial struct ProfileSelection_t
	{
		[FieldOffset(0)] public global::geo.Position_t FirstPosition;
		[FieldOffset(8)] public global::geo.Position_t SecondPosition;
		[FieldOffset(16)] public global::geo.Position_t ThirdPosition;
		[FieldOffset(24)] public byte HasFirstPosition;
		[FieldOffset(25)] public byte HasSecondPosition;
		[FieldOffset(26)] public byte HasThirdPosition;
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct Listener_t { }
	}
	[StructLayout(LayoutKind.Explicit, Size = 240), NativeCppClass] // fields: as the code names and uses them
	internal partial struct ProfileTrackPlot_t
	{
		[FieldOffset(224)] public int DataSeriesType;
		[FieldOffset(228)] public int SecondaryDataSeriesType;
		[FieldOffset(232)] public byte HasHeartRateSeries;
		[FieldOffset(233)] public byte HasCadenceSeries;
		[FieldOffset(234)] public byte HasPowerSeries;
		[FieldOffset(235)] public byte HasPaceSeries;
		[FieldOffset(236)] public byte HasSpeedSeries;
		[FieldOffset(237)] public byte HasTemperatureSeries;
		[FieldOffset(238)] public byte HasElevationSeries;
		[StructLayout(LayoutKind.Sequential, Size = 840), NativeCppClass] // stride 840, Module1.ElevationProfile.cs:697
		internal partial struct TrackProfileSeries_t
		{
			[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // stride 16, Module1.ElevationProfile.cs:751
			internal partial struct TrackDataPoint_t { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.ProgressHandle at 4, Module1.ListDrawing.cs:418
	internal partial struct RouteDisplayModal_t { }
	[StructLayout(LayoutKind.Sequential, Size = 87), NativeCppClass] // bool at 86, Module1.ListDrawing.cs:644
	internal partial struct RubberBandImpl_t { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // int at 12, Module1.ListDrawing.cs:658
	internal partial struct RubberPolylineImpl_t { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // bc.SelectionImpl_t* at 4, Module1.SelectionEvents.cs:14
	internal unsafe partial struct SelectionAdvObserver_t
	{
		[FieldOffset(4)] public SelectionImpl_t* parent;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // bc.SelectionImpl_t* at 4, Module1.SelectionEvents.cs:21
	internal partial struct SelectionGdbObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.Containers.cs:1189
	internal partial struct SelectionGeocacheVisitObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Subselection_t { }
	[StructLayout(LayoutKind.Sequential, Size = 140), NativeCppClass] // int at 136, Module1.ListDrawing.cs:839
	internal partial struct SyncTransfer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UnlockWindowHandler_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal unsafe partial struct UserDataCanvas_t
	{
		// The managed proxy through which managed events reach this native object (the delegate map
		// makes one per object); detach cuts the link.
		public class delegate_proxy_type
		{
			public unsafe delegate_proxy_type(UserDataCanvas_t* pNativeTarget)
			{
				this.m_p_native_target = pNativeTarget;
			}
			public unsafe void detach()
			{
				this.m_p_native_target = null;
			}
			private unsafe UserDataCanvas_t* m_p_native_target;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 220), NativeCppClass] // _global_.bca at 216, Module1.DeviceCapabilities.cs:399
	internal partial struct UserDataMapDisplay_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserDataMapEffectsLayer2D_t { }
	[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] // int at 48, Module1.DeviceCapabilities.cs:446
	internal partial struct UserDataObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserWaypointFilter_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointFactory_t { }
}
