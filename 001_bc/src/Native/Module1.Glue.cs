global using THEMAPINTERFACE = bc.MapDisplayCollection_t;
using bc;
using NativeInterop;

/// <summary>
/// The program's singletons as the native code handed them out: each accessor gives the one
/// instance of its class (Singleton_t creates it on first use).
/// </summary>
internal partial class Module1
{
	internal static bc.FolderDatabase_t abkx()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t aqln()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t CurrentWorkspace()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.ActiveData_t GetActiveDataInstance()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.ActiveData_t GetActiveDataManager()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.ActiveData_t GetActiveGroup()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.ActiveData_t GetActiveTrackInfo()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.Application_t GetApplication()
	{
		return bc.Application_t.Instance;
	}

	internal static bc.ApplicationFeatures_t GetApplicationFeatures()
	{
		return Singleton_t<bc.ApplicationFeatures_t>.Instance;
	}

	internal static bc.ToolBelt_t GetApplicationManager()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	internal static bc.BalloonManager_t GetBalloonManager()
	{
		return Singleton_t<bc.BalloonManager_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetDataLibrary()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetDataManager()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.Application_t GetDoubleBufferManager()
	{
		return bc.Application_t.Instance;
	}

	internal static bc.FolderDatabase_t GetLibraryRoot()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.MapDisplayCollection_t GetMapManager()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	internal static bc.MapDisplayCollection_t GetMapProductManager()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	internal static bc.MapDisplayCollection_t GetMapProductsController()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	internal static bc.ToolBelt_t GetMapToolController()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetMyCollection()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.ActiveData_t GetNavigationRouteProxy()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetOverlayRoot()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.ActiveData_t GetPlanViewController()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.MapDisplayCollection_t GetProductManager()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	internal static bc.QuickSearchController_t GetQuickSearch()
	{
		return Singleton_t<bc.QuickSearchController_t>.Instance;
	}

	internal static StringCatalog_t GetResourceManager()
	{
		return Singleton_t<StringCatalog_t>.Instance;
	}

	internal static bc.ActiveData_t GetRouteManager()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.Selection_t GetSelectionInstance()
	{
		return Singleton_t<bc.Selection_t>.Instance;
	}

	internal static bc.ToolBelt_t GetToolBelt()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	internal static bc.ToolBelt_t GetToolManager()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	internal static bc.ToolBelt_t GetToolSelectionController()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	/// <summary>The folder database, as the trip planner looks its folders up in it.</summary>
	internal static bc.FolderDatabase_t GetDatabase()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	/// <summary>The map interface the product menus use: the map display collection (products, selection, their events).</summary>
	internal static bc.MapDisplayCollection_t GetMapInterface()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	/// <summary>Draws BirdsEye imagery of a box through the imagery dialog.</summary>
	internal static bc.BirdsEyeImageryDialogViewer_t GetBirdsEyeTag()
	{
		return Singleton_t<bc.BirdsEyeImageryDialogViewer_t>.Instance;
	}

	/// <summary>The map system's face: the products shown, the main view's scale and the map's events.</summary>
	internal static bc.MapDisplayCollection_t GetSystemFacade()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	internal static bc.FolderDatabase_t GetTransferManager()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.TripPlannerManager_t GetTripPlanner()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetTripPlannerController()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetTripPlanningController()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetTripView()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.UnitsEvents_t GetUnitsEvents()
	{
		return Singleton_t<bc.UnitsEvents_t>.Instance;
	}

	internal static bc.ActiveData_t GetUserData()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	internal static bc.FolderDatabase_t MainApplication()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t qvp()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.ToolBelt_t ToolManager()
	{
		return Singleton_t<bc.ToolBelt_t>.Instance;
	}

	internal static bc.FolderDatabase_t vvu()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	/// <summary>The trip editor the map menu opens a route's trip day in: the trip planner.</summary>
	internal static bc.TripPlannerManager_t GetTripEditor()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	private static bc.AnimatorInstance_t mAnimatorInstance;

	/// <summary>The one map animator the lists' "show on map" command plays (made on first use).</summary>
	internal static bc.AnimatorInstance_t GetShowOnMapAnimator()
	{
		if (mAnimatorInstance == null)
		{
			mAnimatorInstance = new bc.AnimatorInstance_t();
		}
		return mAnimatorInstance;
	}

	internal static bc.AnimatorInstance_t GetAnimatorInstance()
	{
		return GetShowOnMapAnimator();
	}

	private static bc.DeviceMap_t mDeviceMap;
	private static bc.DeviceCharacteristics_t mDeviceCharacteristics;

	/// <summary>The one waypoint symbol image cache (made on first use).</summary>
	internal static bc.DeviceMap_t GetDeviceMap()
	{
		if (mDeviceMap == null)
		{
			mDeviceMap = new bc.DeviceMap_t();
		}
		return mDeviceMap;
	}

	/// <summary>The one device view of the properties dialog (made on first use).</summary>
	internal static bc.DeviceCharacteristics_t GetDeviceCharacteristics()
	{
		if (mDeviceCharacteristics == null)
		{
			mDeviceCharacteristics = new bc.DeviceCharacteristics_t();
		}
		return mDeviceCharacteristics;
	}

	internal static bc.MapView_t GetMapView()
	{
		return bc.MapDisplayCollection_t.Instance.GetMapView();
	}

	/// <summary>The program's shared images by name.</summary>
	internal static bc.NamedImageList_t GetNamedImageList()
	{
		return Singleton_t<bc.NamedImageList_t>.Instance;
	}

	/// <summary>The active data: the active route, track, waypoint and overlays and their events.</summary>
	internal static bc.ActiveData_t GetActiveData()
	{
		return Singleton_t<bc.ActiveData_t>.Instance;
	}

	/// <summary>The trip planner, which holds the trip markers, the itinerary panel and its drawing.</summary>
	internal static bc.TripPlannerManager_t GetDrawingHost()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetClipboardStore()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetContentPanel()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	internal static bc.TripPlannerManager_t GetWaypointManager()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	/// <summary>The library's folders and lists, by id.</summary>
	internal static bc.FolderDatabase_t GetFeatures()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetDisplayDatabase()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	internal static bc.FolderDatabase_t GetDisplayGroup()
	{
		return Singleton_t<bc.FolderDatabase_t>.Instance;
	}

	/// <summary>The status label, which shows while a tool is drawing.</summary>
	internal static bc.StatusLabelController_t GetDrawingManager()
	{
		return bc.StatusLabelController_t.Instance;
	}

	internal static bc.StatusLabelController_t GetRouteDrawing()
	{
		return bc.StatusLabelController_t.Instance;
	}

	/// <summary>The quick search, which runs the program's searches.</summary>
	internal static bc.QuickSearchController_t GetSearchManager()
	{
		return GetQuickSearchController();
	}

	/// <summary>The units options' broadcaster.</summary>
	internal static bc.UnitsEvents_t GetUnitsOptions()
	{
		return GetUnitsEvents();
	}
}

/// <summary>
/// The program's strings, looked up by their English text: without a catalogue for another
/// language, the English text itself.
/// </summary>
internal sealed class StringCatalog_t
{
	private StringCatalog_t()
	{
	}

	internal string GetString(string aText)
	{
		return aText;
	}
}
